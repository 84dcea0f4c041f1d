/*
 * Handles the quit prompt: Yes logs an analytics event, plays a click and quits, while No logs its
 * own event and closes the popup by popping the menu once the reversed scale tween ends.
 */
using UnityEngine;

public class ExitPopUp : BaseMenu 
{	

	public void YesBtnCallBack()
	{
		UniversalAnalytics.LogEvent(Constants.GA_CATEGORY_TYPE_GAMEPLAY, Constants.GA_ACTION_TYPE_QUIT,
		                            "Quit - Yes Clicks", 1);		
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		Application.Quit();
	}
	public void NoBtnCallBack()
	{
		UniversalAnalytics.LogEvent(Constants.GA_CATEGORY_TYPE_GAMEPLAY, Constants.GA_ACTION_TYPE_QUIT,
		                            "Quit - No Clicks", 1);
		
		transform.GetComponent<TweenScale>().AddOnFinished(HideExitPopup);
		transform.GetComponent<TweenScale>().PlayReverse();
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
	}
	
	private void HideExitPopup()
	{
		Singleton<MenuManager>.Instance.PopMenu();
	}
}
