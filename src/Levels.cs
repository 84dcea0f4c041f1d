/*
 * Turns on the level object picked by SelectLevelController.level_index and logs a gameplay screen
 * view.
 */
using UnityEngine;

public class Levels : BaseMenu {

	public GameObject[] levels;
	// Use this for initialization
	void Start () {
		levels[SelectLevelController.level_index].SetActive(true);
		UniversalAnalytics.LogScreenView("Gameplay Screen");
	}
}
