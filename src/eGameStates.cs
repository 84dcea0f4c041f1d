/// <summary>
/// Game states, from NONE through INCENTIVE, passed to AdsManager.ShowGameStateAd.
/// </summary>
public enum eGameStates {
	NONE,
	MAINMENU,
	GAMEPLAY,
	GAMEOVER,
	INCENTIVE
}
