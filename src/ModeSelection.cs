/*
 * Shows the experience each play mode needs and, when a mode button is pressed, starts play only
 * if the player's experience level meets that mode's threshold. Buttons are matched by GameObject
 * name. A match stores the mode in the static selected_mode, records its name on the player, logs
 * a level-start event and pushes the levels menu. A shortfall fades in the required-XP label
 * instead.
 */
using UnityEngine;

public class ModeSelection : BaseMenu {

	public int exp_for_picture_mode;
	public int exp_for_silhouette_mode;
	public int exp_for_text_mode;
	public int exp_for_random_mode;

	
	public UILabel picture_exp_lb;
	public UILabel silhouette_exp_lb;
	public UILabel text_exp_lb;
	public UILabel random_exp_lb;

	public UILabel requiredXP;

	public static PlayMode selected_mode;
	// Use this for initialization
	void Start () {
		UniversalAnalytics.LogScreenView("ModeSelection");
		picture_exp_lb.text = exp_for_picture_mode + "";
		silhouette_exp_lb.text = exp_for_silhouette_mode + "";
		text_exp_lb.text = exp_for_text_mode + "";
		random_exp_lb.text = exp_for_random_mode + "";
	}
	
	public void ModeSelectionCallBack (GameObject mode) {
		
		
		// Names are compared exactly; a button with any other name matches no branch and selects
		// no mode.
		if (mode.name == "picture_mode_btn") {
			SetMode (Singleton<GameManager>.Instance.player.experience_lvl, exp_for_picture_mode, PlayMode.Picture, "PictureMode");
		}
		if (mode.name == "silhouette_mode_btn") {
			SetMode(Singleton<GameManager>.Instance.player.experience_lvl, exp_for_silhouette_mode, PlayMode.Silhouette,  "SilhouetteMode");
		}
		
		if (mode.name == "text_mode_btn") {
			SetMode (Singleton<GameManager>.Instance.player.experience_lvl, exp_for_text_mode, PlayMode.Text,  "TextMode");
		}
		
		if (mode.name == "random_mode_btn") {
			SetMode (Singleton<GameManager>.Instance.player.experience_lvl, exp_for_random_mode, PlayMode.RandomSelection,  "RandomMode");
		}
		
		// The click sound plays here for every button, locked modes included.
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
	}


	void SetMode (int exp_lvl, int exp_value, PlayMode play_mode, string str) {
		// The threshold is inclusive: with experience level 5 and a requirement of 5, the mode
		// opens.
		if( exp_lvl >= exp_value) {
			selected_mode = play_mode;
			Singleton<GameManager>.Instance.player.currentMode = str;
			UniversalAnalytics.LogEvent(Constants.GA_CATEGORY_TYPE_LEVEL_PROGRESSION, Constants.GA_ACTION_TYPE_LEVEL_STATS, "Level: " + (SelectLevelController.level_index + 1) + " - Mode: " + str + " - Started" , 1 );
			Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.Levels);
		} else {
			// If the label is missing, only a log message is written, so a locked click then gives
			// no visual cue.
			if (requiredXP != null){
			requiredXP.gameObject.GetComponent<TweenAlpha>().PlayForward();
			requiredXP.gameObject.GetComponent<TweenScale>().PlayForward();
			}
			else{
				Debug.Log("XP is null");
			}
		}
	}

	public enum PlayMode {
		Picture,
		Silhouette,
		Text,
		RandomSelection
	}
}
