/*
 * Checks the main menu's popups, store, ads, analytics and sharing through the lines the game
 * prints to the captured console output. PanelOn is the test for whether the main menu's store,
 * feedback and daily-bonus buttons take clicks, which the popups turn off while open. Popups close
 * on a tween, so several tests wait a little under and then a little over the closing time to pin
 * down when the menu comes back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using State = GameManager.GameState;

public class MenuTests : GameTest
{
	static bool PanelOn => Live<MainMenu>().storeBtn.collider.enabled && Live<MainMenu>().feedbackBtn.collider.enabled
		&& Live<MainMenu>().dailybonusBtn.collider.enabled;

	[Fact]
	public void FeedbackPopupTurnsMainMenuButtonsOffUntilClosed()
	{
		// The 1.1-second wait lets the popup's opening tween finish before the menu state is
		// checked.
		Run("click MainMenu.FeedbackButtonClicked", "wait 1.1");
		Assert.Equal(State.FeedBack, Top);
		Assert.False(PanelOn);
		Run("click FeedBack.FeedbackNoButtonClicked", "wait 0.5");
		// Half a second after No the popup is still closing; by 1.1 seconds the main menu is back
		// on top.
		Assert.Equal(State.FeedBack, Top);
		Run("wait 0.6");
		Assert.Equal(State.MainMenu, Top);
		Assert.True(PanelOn);
		// Yes must log the rate-us analytics event and open a URL while leaving the panel usable.
		Run("click MainMenu.FeedbackButtonClicked", "wait 0.1", "click FeedBack.FeedbackYesButtonClicked", "wait 0.1");
		Assert.Contains("Analytics event: Feedback / Rate Us Button / Rate Us Yes Button Clicks / 1", output.ToString());
		Assert.Contains("OpenURL: ", output.ToString());
		Assert.True(PanelOn);
	}

	[Fact]
	public void DailyBonusPopupClosesWhenItsTweenEnds()
	{
		Run("click MainMenu.DailyBonusButtonClicked", "wait 1.1");
		Assert.False(PanelOn);
		Run("click MainMenu.DailyBonusCrossButtonClicked", "wait 0.5");
		Assert.False(PanelOn);
		Run("wait 0.6");
		Assert.True(PanelOn);
		Run("click MainMenu.DailyBonusButtonClicked", "wait 1.1");
		Assert.False(PanelOn);
	}

	[Fact]
	public void ExitPopupQuitsOnYesAndClosesOnNo()
	{
		Run("click MenuManager.PushMenu ExitPopUp", "wait 0.5", "click ExitPopUp.NoBtnCallBack", "wait 0.6");
		Assert.Equal(State.MainMenu, Top);
		Run("click MenuManager.PushMenu ExitPopUp", "click ExitPopUp.YesBtnCallBack");
		// Checks the order as well: the analytics event, then the click sound, then the quit.
		Assert.Contains("Analytics event: Game_Play / Quit Popup / Quit - Yes Clicks / 1\nSound: buttonClickSound\nApplication.Quit", output.ToString());
	}

	[Fact]
	public void ComingSoonPopupClosesOneSecondLater()
	{
		// The popup must still be on top at 0.9 seconds and gone by 1.1.
		Run("click MenuManager.PushMenu ComingSoonPopUp", "click ComingSoon.ComingSoonPopUpBtnCallBack", "wait 0.9");
		Assert.Equal(State.ComingSoonPopUp, Top);
		Run("wait 0.2");
		Assert.Equal(State.MainMenu, Top);
	}

	[Fact]
	public void StorePurchasesFailUnpaidAndCreditWhenPaid()
	{
		// The store reports init and restore as soon as the game starts, before any click.
		Assert.Contains("Unibill Init SUCCESS\nUnibill OnTransactionsRestored SUCCESS", output.ToString());
		// With paysForTest still false every purchase fails, so coins stay at 0.
		Run("click MainMenu.StoreButtonClicked", "click InAppPurchases.purchaseCoinPkgOne", "click InAppPurchases.RemoveAds");
		Assert.Equal(State.Store, Top);
		Assert.Equal(0, Player.coins);
		Assert.Contains("Unibill OnPurchaseFailed : com.prideto.norberio.coins.1500", output.ToString());
		Unibiller.paysForTest = true;
		Run("click InAppPurchases.purchaseCoinPkgOne", "click InAppPurchases.purchaseCoinPkgTwo", "click InAppPurchases.purchaseCoinPkgThree");
		// The three coin packs credit 1500, 4000 and 10000 once payments succeed.
		Assert.Equal(1500 + 4000 + 10000, Player.coins);
		// The second word names the callback run when the store closes, which turns the main menu
		// buttons back on.
		Run("click MenuManager.PopMenu MainMenu.ActivatePanel", "wait 0.1");
		Assert.Equal(State.MainMenu, Top);
		Assert.True(PanelOn);
	}

	[Fact]
	public void AdsShowOnLaterMainMenusAndNotWhenAdsFree()
	{
		OpenLevels();
		// Coming back to the main menu from the level list shows an interstitial, and More Fun
		// asks for more apps.
		Run("click MenuManager.PopMenuToState MainMenu", "wait 0.7", "click MainMenu.onMoreFunClicked");
		Assert.Contains("Chartboost: interstitial at Default", output.ToString());
		Assert.Contains("Chartboost: more apps at Default", output.ToString());
		Unibiller.paysForTest = true;
		Run("click InAppPurchases.RemoveAds");
		// The ads-free purchase must last into a new run; clearing the output keeps the first
		// run's ad lines out of the check.
		Restart();
		output.GetStringBuilder().Clear();
		OpenLevels();
		Run("click MenuManager.PopMenuToState MainMenu", "wait 0.7");
		Assert.DoesNotContain("Chartboost: interstitial", output.ToString());
	}

	[Fact]
	public void AnalyticsReceivesScreensAndEvents()
	{
		Play(2);
		string sent = output.ToString();
		Assert.Contains("Analytics screen: MainMenuScreen", sent);
		Assert.Contains("Analytics screen: ModeSelection", sent);
		Assert.Contains("Analytics screen: Gameplay Screen", sent);
		// Starting a level logs its number and mode as a level-progression event.
		Assert.Contains("Analytics event: Level Progression / Level Stats / Level: 2 - Mode: PictureMode - Started / 1", sent);
	}

	[Fact]
	public void RateUsOpensStorePageAndShareHandsOnIntent()
	{
		// Rate Us opens the store page, and Share builds an Android send intent inside a chooser.
		Run("tap RateUs", "tap Share");
		Assert.Contains("OpenURL: market://details?id=com.example.hiddenobjects", output.ToString());
		Assert.Contains("Android: com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent.createChooser("
			+ "android.content.Intent.setAction(ACTION_SEND).putExtra(EXTRA_SUBJECT, Hidden objects).putExtra(EXTRA_TITLE, Hidden objects)"
			+ ".putExtra(EXTRA_TEXT, Can you find them all?).setType(text/plain), Want to SHARE?))", output.ToString());
	}

	[Fact]
	public void EachMenuChangeRaisesGameStateChanged()
	{
		var states = new List<State>();
		// Subscribing after start-up leaves out the first main-menu state.
		Singleton<GameManager>.Instance.GameStateChanged += states.Add;
		Play(1);
		// Levels comes twice because the story board is entered from the gameplay screen and then
		// left for it again.
		Assert.Equal(new[] { State.LevelSelection, State.ModeSelection, State.Levels, State.StoryBoard, State.Levels }, states);
	}
}
