/*
 * Runs the main menu. On start it shows an ad after 0.6 seconds except on the first play, marks
 * the player as on the main menu, and enables the play button after 1.6 seconds. The static
 * isPanelActive flag is cleared when a popup or pushed menu opens and set again when it closes. It
 * is polled every frame to toggle the side buttons' colliders. Play slides the assets away with a
 * tween and pushes level selection when the tween ends.
 */
using UnityEngine;
using ChartboostSDK;

public class MainMenu : BaseMenu {

	public GameObject playBtn;
	public GameObject storeBtn;
	public GameObject feedbackBtn;
	public GameObject dailybonusBtn;
	public GameObject assets_obj;

	public GameObject dailybonusPopup;

	/// <summary>
	/// The flag is static so FeedBack can set it back to true when its popup closes; one value is
	/// shared by every instance.
	/// </summary>
	public static bool isPanelActive = true;
	// Use this for initialization
	void Start () {
		if( !Singleton<GameManager>.Instance.isFirstPlay ){
			Invoke("showAdDelayCallback",0.6f);
		}else{
			Singleton<GameManager>.Instance.isFirstPlay = false;
		}
		UniversalAnalytics.LogScreenView("MainMenuScreen");
		Singleton<GameManager>.Instance.player.isMainMenu = true;
		Singleton<GameManager>.Instance.player.isStoreOpened = false;
		// Only this call turns on the play button's collider; no code here turns it off.
		Invoke("EnablePlayBtn",1.6f);

	}
	void showAdDelayCallback () {
        AdsManager.ShowGameStateAd(eGameStates.MAINMENU);
    }

	void Update () {

		if (isPanelActive ) {

			dailybonusBtn.collider.enabled = true;
			storeBtn.collider.enabled = true;
			feedbackBtn.collider.enabled = true;

		} else {
			
			dailybonusBtn.collider.enabled = false;
			storeBtn.collider.enabled = false;
			feedbackBtn.collider.enabled = false;
		}
	}

	void EnablePlayBtn () {
		playBtn.collider.enabled = true;
	}

	public void PlayBtnCallBack () {

		// The level-selection push waits for the slide-out tween to finish.
		assets_obj.GetComponent<TweenPosition>().AddOnFinished(new EventDelegate.Callback(ShowNextPanel));
		assets_obj.GetComponent<TweenPosition>().PlayForward();
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
	}

	void ShowNextPanel () {
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.LevelSelection);
	}

	public void FeedbackButtonClicked() {
		UniversalAnalytics.LogEvent(Constants.GA_CATEGORY_TYPE_FEEDBACK, Constants.GA_ACTION_TYPE_RATE_US_BUTTON, "Rate Us Button Clicks" , 1 );
		isPanelActive = false;
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		Singleton<MenuManager>.Instance.PushMenu (GameManager.GameState.FeedBack);
	}

	public void onMoreFunClicked() {
		Chartboost.showMoreApps (CBLocation.Default);
	}

	public void StoreButtonClicked() {
		UniversalAnalytics.LogEvent(Constants.GA_CATEGORY_TYPE_INAPP, Constants.GA_ACTION_TYPE_INAPP_STORE, "IAP Store Opened" , 1 );
		isPanelActive = false;
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.Store);
	}

	public void DailyBonusButtonClicked() {
		UniversalAnalytics.LogEvent(Constants.GA_CATEGORY_TYPE_DAILY_BONUS, Constants.GA_ACTION_TYPE_DAILY_BONUS_BUTTON, "Daily Bonus - Button Clicks" , 1 );
		isPanelActive = false;
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		dailybonusPopup.GetComponent<TweenScale>().PlayForward();

	}

	public void DailyBonusCrossButtonClicked() {

		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		dailybonusPopup.GetComponent<TweenScale>().PlayReverse();
		// oneShot removes the delegate after it fires, so repeated closes don't stack
		// ActivatePanel calls.
		dailybonusPopup.GetComponent<TweenScale>().AddOnFinished(new EventDelegate(ActivatePanel) { oneShot = true });
	}

	public void ActivatePanel() {
		isPanelActive = true;
	}

	




}
