using System.Collections;
using UnityEngine;

/// <summary>
/// Level choice: free and owned levels open the mode selection; a priced level is bought first.
/// </summary>
public class SelectLevelController : BaseMenu {

	/// <summary>
	/// Index of the chosen level, from 0.
	/// </summary>
	public static int level_index;
	public Currency[] level_buttons;

	void Start () {
		ArrayList levels = DataProvider.getLevelsData();
		for (int i = 0; i < level_buttons.Length; i++) {
			Currency level = (Currency)levels[i];
			level.makeClone(ref level_buttons[i]);
			if (PlayerPrefs.GetString(level.name + "_" + level.imageName) == "True")
				level_buttons[i].isCurrencyPoint = false;
			level_buttons[i].applyUIChanges();
		}
	}

	public void LevelBtnCallBack (GameObject level_btn) {
		Currency level = level_btn.GetComponent<Currency>();
		NuttyPlayer player = Singleton<GameManager>.Instance.player;
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		if (level.isCurrencyPoint) {
			if (player.coins >= level.coin_price) {
				player.UpdatePlayerScore(-level.coin_price);
				level.SaveData();
				level.isCurrencyPoint = false;
				level.applyUIChanges();
			}
			return;
		}
		level_index = int.Parse(level.id) - 1;
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.ModeSelection);
	}
}
