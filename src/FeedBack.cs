/*
 * Handles the rate-us popup: each choice logs an analytics event, and closing plays the popup's
 * scale tween in reverse, then pops it from the menu stack and re-enables the main menu's side
 * buttons through MainMenu.isPanelActive.
 */
using UnityEngine;

public class FeedBack : BaseMenu
{
	public void FeedbackYesButtonClicked() {
		UniversalAnalytics.LogEvent(Constants.GA_CATEGORY_TYPE_FEEDBACK, Constants.GA_ACTION_TYPE_RATE_US_BUTTON, "Rate Us Yes Button Clicks" , 1 );
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		Application.OpenURL ("");
		MainMenu.isPanelActive = true;

	}
	public void FeedbackNoButtonClicked() {
		UniversalAnalytics.LogEvent(Constants.GA_CATEGORY_TYPE_FEEDBACK, Constants.GA_ACTION_TYPE_RATE_US_BUTTON, "Rate Us No Button Clicks" , 1 );
		FeedbackCrossButtonClicked ();
	}

	public void FeedbackCrossButtonClicked() {
		// The callback is registered before PlayReverse, so the menu pops only once the popup has
		// shrunk.
		GetComponent<TweenScale>().AddOnFinished(new EventDelegate.Callback(HideFeedbackPopup));
		GetComponent<TweenScale>().PlayReverse ();
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
	
	}

	private void HideFeedbackPopup() {
		Singleton<MenuManager>.Instance.PopMenu ();
		MainMenu.isPanelActive = true;
	}
}
