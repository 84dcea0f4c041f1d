/*
 * Drives the game through its level-selection, mode-selection and play screens by sending the host
 * the same clicks and waits a player would, then checks coins, experience, prefs, menu state and
 * on-screen labels. Every test starts a fresh game on its own prefs file through GameTest, and
 * those that check persistence call Restart to read that file again. Time passes only through
 * "wait" commands, so each wait length is set to just before or just after the moment a tween,
 * countdown or lock is expected to change.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using State = GameManager.GameState;

public class GameplayTests : GameTest
{
	[Fact]
	public void FreeLevelOpensModesAndBoughtLevelStaysOwned()
	{
		OpenLevels();
		Run("click SelectLevelController.LevelBtnCallBack 2");
		// Button numbers count from 1 but level_index counts from 0, so button 2 selects index 1.
		Assert.Equal(1, SelectLevelController.level_index);
		Assert.Equal(State.ModeSelection, Top);
		// 450 coins, minus the 50 left after buying level 4, means level 4 costs 400, the same
		// price StartTests expects on screen.
		Player.UpdatePlayerScore(450);
		Run("click MenuManager.PopMenu", "click SelectLevelController.LevelBtnCallBack 4");
		Assert.Equal(50, Player.coins);
		Assert.Equal("True", PlayerPrefs.GetString("Level_4"));
		// The purchase must survive a new run, so level 4 should open with no price shown and no
		// further charge.
		Restart();
		OpenLevels();
		Currency level = Live<SelectLevelController>().level_buttons[3];
		Assert.False(level.label_price.gameObject.activeSelf || level.coin_icon.activeSelf);
		Run("click SelectLevelController.LevelBtnCallBack 4");
		Assert.Equal(3, SelectLevelController.level_index);
		Assert.Equal(50, Player.coins);
	}

	[Fact]
	public void PricedLevelWithTooFewCoinsStaysClosed()
	{
		OpenLevels();
		// One coin short of level 5's price, so the click must leave coins, prefs and the menu
		// unchanged.
		Player.UpdatePlayerScore(399);
		Run("click SelectLevelController.LevelBtnCallBack 5");
		Assert.Equal(399, Player.coins);
		Assert.Equal("", PlayerPrefs.GetString("Level_5"));
		Assert.Equal(State.LevelSelection, Top);
	}

	[Fact]
	public void LockedModeStartsNothingAndOpenModeStartsLevel()
	{
		OpenLevels();
		// "show" prints the mode buttons' required experience, which the next assertion reads from
		// the output.
		Run("click SelectLevelController.LevelBtnCallBack 1", "wait 0.1", "show", "click ModeSelection.ModeSelectionCallBack text_mode_btn");
		Assert.Contains("text_exp: 250", output.ToString());
		Assert.True(Live<ModeSelection>().requiredXP.GetComponent<TweenAlpha>().enabled);
		Assert.Equal(State.ModeSelection, Top);
		// Raising experience to the printed 250 is enough for the same click to start the level.
		Player.experience_lvl = 250;
		Run("click ModeSelection.ModeSelectionCallBack text_mode_btn");
		Assert.Equal(ModeSelection.PlayMode.Text, ModeSelection.selected_mode);
		Assert.Equal("TextMode", Player.currentMode);
		Assert.Equal(State.Levels, Top);
	}

	[Theory]
	[InlineData("picture", "btn_", false)]
	[InlineData("silhouette", "btn_", true)]
	[InlineData("text", "text_", false)]
	[InlineData("random", null, false)]
	public void SoughtButtonsShowDistinctObjectsInTheModesLook(string mode, string prefix, bool black)
	{
		// 400 experience is enough for every mode in the data rows to start.
		Player.experience_lvl = 400;
		OpenLevels();
		Run("click SelectLevelController.LevelBtnCallBack 1", "click ModeSelection.ModeSelectionCallBack " + mode + "_mode_btn", "wait 0.1");
		Assert.Equal(State.StoryBoard, Top);
		Run("wait 6");
		Assert.Equal(State.Levels, Top);
		Run("wait 0.1");
		UISprite[] buttons = GameObject.FindGameObjectsWithTag("ImageButton").Select(b => b.GetComponent<UISprite>()).ToArray();
		// The buttons must name soughtPerLevel different objects, each numbered from 1 to
		// objectsPerLevel.
		Assert.Equal(Host.soughtPerLevel, Sought().Distinct().Count(n => n >= 1 && n <= Host.objectsPerLevel));
		// Takes the first button's sprite prefix up to and including its first underscore, so
		// random mode, which has no fixed prefix, is still checked for all buttons sharing one
		// look.
		string shown = buttons[0].spriteName.Substring(0, buttons[0].spriteName.IndexOf('_') + 1);
		Assert.All(buttons, b => Assert.StartsWith(prefix ?? shown, b.spriteName));
		// Buttons are expected black in silhouette mode, or in random mode whenever the first
		// button is black.
		Assert.All(buttons, b => Assert.Equal(black || prefix == null && buttons[0].color.Equals(Color.black), b.color.Equals(Color.black)));
		// The countdown starts at two minutes and drops by one second after a one-second wait.
		Assert.Equal("02:00", Live<LevelController>().GetComponentInChildren<UILabel>().text);
		Run("wait 1");
		Assert.Equal("01:59", Live<LevelController>().GetComponentInChildren<UILabel>().text);
	}

	[Fact]
	public void TapsFindObjectsCountWrongTapsAndHintPointsAtUnfoundObject()
	{
		Play(1);
		int[] sought = Sought();
		Run("click LevelController.ObjectsBtnCallBack " + sought[0]);
		Assert.Contains("Sound: sparkleSound", output.ToString());
		Assert.True(Item(sought[0]).GetComponent<TweenScale>().enabled);
		Run("wait 1.1");
		Assert.Equal(Host.soughtPerLevel - 1, GameObject.FindGameObjectsWithTag("ImageButton").Length);
		// The lowest-numbered object that is not sought, used as a wrong tap.
		int other = Enumerable.Range(1, Host.objectsPerLevel).First(n => !sought.Contains(n));
		// Of these three taps, the test expects exactly two to count as wrong.
		Run("click LevelController.ObjectsBtnCallBack " + other, "click LevelController.WrongClickCallBack", "click LevelController.ObjectsBtnCallBack " + sought[0]);
		Assert.Equal(2, Player.wrongTapCount);
		LevelController level = Live<LevelController>();
		Run("click LevelController.HintBtnCallBack");
		// sought[0] is already found, so the hint should move to sought[1]; only the x positions
		// are compared.
		Assert.Equal(Item(sought[1]).transform.localPosition.x, level.hint_particle.transform.localPosition.x);
		Assert.True(level.hint_block_box.collider.enabled);
		// The hint lock must still be on 39 seconds after the hint and off by 41.
		Run("wait 39");
		Assert.True(level.hint_block_box.collider.enabled);
		Run("wait 2");
		Assert.False(level.hint_block_box.collider.enabled);
	}

	[Fact]
	public void WinningPaysFirstWinBonusOnce()
	{
		Play(1);
		Run("click LevelController.ObjectsBtnCallBack " + Sought()[0]);
		FindAll();
		Assert.Equal(State.ScoreBoard, Top);
		// First win: 50 for the five objects plus 50 and a one-time 100; the second win below adds
		// 100 more, not 200.
		Assert.Equal(5 * 10 + 50 + 100, Player.coins);
		Assert.Equal(5 * 10 * 2.41f, Player.experience, 3);
		Assert.Equal(118, Player.timeValue);
		// The key stores level 1 zero-based, together with its mode.
		Assert.Equal("True", PlayerPrefs.GetString("Level_0_Picture"));
		Run("click MenuManager.PopMenuToState MainMenu");
		Play(1);
		FindAll();
		Assert.Equal(200 + 5 * 10 + 50, Player.coins);
	}

	[Fact]
	public void TimeOutShowsGameOverThenHomeOrReplay()
	{
		Play(3);
		// 122 seconds runs the two-minute countdown past zero with one object found.
		Run("click LevelController.ObjectsBtnCallBack " + Sought()[0], "wait 122", "show");
		Assert.Equal(State.GameOver, Top);
		// One found object is worth 10 coins, the per-object amount in the win test; the printed
		// experience of 24 matches 10 × 2.41.
		Assert.Equal(10, Player.coins);
		string shown = output.ToString();
		Assert.Contains("Sound: failedSound", shown);
		Assert.Contains("level: Level 3 Failed", shown);
		Assert.Contains("coins: 10 \n", shown);
		Assert.Contains("experience: 24 \n", shown);
		Assert.Contains("Chartboost: interstitial", shown);
		// The 6.2-second wait covers the story board before the replayed level's countdown, which
		// restarts at 02:00.
		Run("click GameOver.ReplayBtnCallBack", "wait 6.2");
		Assert.Equal(State.Levels, Top);
		Assert.Equal("02:00", Live<LevelController>().GetComponentInChildren<UILabel>().text);
		Run("wait 122", "click GameOver.HomeBtnCallBack");
		Assert.Equal(State.MainMenu, Top);
		// Home must leave only the main menu open, not stack it on the game-over screen.
		Assert.Single(Singleton<MenuManager>.Instance.openMenus);
	}

	[Fact]
	public void PauseStopsTheLevelsTimers()
	{
		Play(1);
		LevelController level = Live<LevelController>();
		// The hint starts the lock and pausing then freezes it, so after five paused seconds
		// neither the clock nor the fill has moved.
		Run("click LevelController.HintBtnCallBack", "click GameManager.PauseGame", "wait 5");
		Assert.Equal("02:00", level.GetComponentInChildren<UILabel>().text);
		Assert.Equal(1f, level.hint_block_box.GetComponent<UISprite>().fillAmount);
		Run("click GameManager.UnPauseGame", "wait 1");
		Assert.Equal("01:59", level.GetComponentInChildren<UILabel>().text);
		Assert.True(level.hint_block_box.GetComponent<UISprite>().fillAmount < 1f);
	}
}
