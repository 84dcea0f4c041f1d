/*
 * Shows the level-failed screen. On start it logs failure and wrong-tap analytics, schedules an ad
 * after 0.6 seconds, and counts the coin and experience labels up one step per repeated ShowScore
 * call. The home and replay buttons log the click and unwind the menu stack to the main menu or
 * the levels state.
 */
using UnityEngine;

public class GameOver : BaseMenu {

	public UILabel level_lb;
	public UILabel coin_lb;
	public UILabel exp_lb;
	public GameObject coin_icon;
	public GameObject exp_icon;

	/// <summary>
	/// These are running counters for the count-up; each ShowScore call raises coin and possibly
	/// exp by one.
	/// </summary>
	int coin = 0;
	int exp = 0;
	// Use this for initialization
	void Start () {
		Invoke("showAdDelayCallback",0.6f);
		Singleton<SoundManager>.Instance.PlayFailedSound();
		level_lb.text = "Level " + (SelectLevelController.level_index + 1) + " Failed";
		InvokeRepeating("ShowScore", 0.5f, 0.005f);
		UniversalAnalytics.LogEvent(Constants.GA_CATEGORY_TYPE_LEVEL_PROGRESSION, Constants.GA_ACTION_TYPE_LEVEL_STATS, "Level: " + (SelectLevelController.level_index + 1) + " - Mode: " + Singleton<GameManager>.Instance.player.currentMode + " - Failed", 1);
		UniversalAnalytics.LogEvent(Constants.GA_CATEGORY_TYPE_LEVEL_PROGRESSION, Constants.GA_ACTION_TYPE_LEVEL_STATS, "Level: " + (SelectLevelController.level_index + 1) + " - Mode: " + Singleton<GameManager>.Instance.player.currentMode + " - Wrong Clicks " + Singleton<GameManager>.Instance.player.wrongTapCount, 1);
	}

	void showAdDelayCallback () {

		AdsManager.ShowGameStateAd(eGameStates.GAMEOVER);
	}

	void ShowScore () {
		
		// Coins count first; once coin passes its total, the else-if raises exp. With 3 coins and
		// 2 exp, calls show coins 1, 2, 3, then exp 1, 2, and the sixth call cancels the
		// repetition.
		if ( ++coin <= Singleton<GameManager>.Instance.player.GetCoinsValue() ) {
			
			coin_lb.text = coin + " ";
			coin_icon.GetComponent<TweenScale>().enabled = true;
		}else if ( ++exp <= Singleton<GameManager>.Instance.player.GetExpValue() ) {
			
			exp_lb.text = exp + " ";
			coin_icon.GetComponent<TweenScale>().enabled = false;
			exp_icon.GetComponent<TweenScale>().enabled = true;
		} else {
			
			CancelInvoke("ShowScore");
			exp_icon.GetComponent<TweenScale>().enabled = false;
		}
		
		// The coin sound plays on every call, the cancelling one included.
		Singleton<SoundManager>.Instance.PlayCoinSound();
	}
	public void HomeBtnCallBack () {
		UniversalAnalytics.LogEvent(Constants.GA_CATEGORY_TYPE_LEVEL_PROGRESSION, Constants.GA_ACTION_TYPE_LEVEL_STATS_FAILED, "Level: " + (SelectLevelController.level_index + 1) + " - Mode: " + Singleton<GameManager>.Instance.player.currentMode + " Failed - Home Button Clicks " , 1);
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		Singleton<MenuManager>.Instance.PopMenuToState(GameManager.GameState.MainMenu);
	}

	public void ReplayBtnCallBack () {
		UniversalAnalytics.LogEvent(Constants.GA_CATEGORY_TYPE_LEVEL_PROGRESSION, Constants.GA_ACTION_TYPE_LEVEL_STATS_FAILED, "Level: " + (SelectLevelController.level_index + 1) + " - Mode: " + Singleton<GameManager>.Instance.player.currentMode + " Failed - Replay Button Clicks " , 1);
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		Singleton<MenuManager>.Instance.PopMenuToState(GameManager.GameState.Levels);
	}
}
