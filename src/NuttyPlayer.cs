using UnityEngine;

/// <summary>
/// The player: coins and experience, kept in PlayerPrefs, and what the last level gave.
/// </summary>
public class NuttyPlayer : MonoBehaviour {

	public string currentMode;
	public int wrongTapCount;
	public int coins;
	public float experience;
	public int experience_lvl;
	public bool is_score_updated;
	public bool isMainMenu;
	public bool isStoreOpened;
	public int timeValue;

	private int coinsValue;
	private float expValue;

	void Awake () {
		int.TryParse(PlayerPrefs.GetString("Coins"), out coins);
		float.TryParse(PlayerPrefs.GetString("Experience"), out experience);
		experience_lvl = (int)experience;
	}

	/// <summary>
	/// Coins the last level gave, credited to the player.
	/// </summary>
	public void SetCoinsValue (int value) {
		coinsValue = value;
		UpdatePlayerScore(value);
	}

	public int GetCoinsValue () {
		return coinsValue;
	}

	/// <summary>
	/// Experience the last level gave, credited to the player.
	/// </summary>
	public void SetExpValue (float value) {
		expValue = value;
		experience += value;
		experience_lvl = (int)experience;
		PlayerPrefs.SetString("Experience", experience.ToString());
		PlayerPrefs.Save();
	}

	public float GetExpValue () {
		return expValue;
	}

	public void SetTimeValue (int value) {
		timeValue = value;
	}

	public void UpdatePlayerScore (int value) {
		coins += value;
		PlayerPrefs.SetString("Coins", coins.ToString());
		PlayerPrefs.Save();
	}
}
