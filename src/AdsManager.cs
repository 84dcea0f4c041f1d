using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;
using ChartboostSDK;

/// <summary>
/// Not referenced by the members of AdsManager shown here.
/// </summary>
public enum eAdsNetworkType
{
	MONETIZATION,
	CROSSPROMO
}
public enum eAdsType
{
	BANNER,
	INTERSTITIAL,
	VIDEO,
}

public enum eBannerAdPosition{
	TOP,
	BOTTOM,
}
public enum eAdsNetwork
{
	NONE,
	ADMOB,
	CHARTBOOST,
	HEYZAP,
}

/// <summary>
/// Shows the interstitial of a game state through Chartboost, unless the ads were bought away.
/// </summary>
public class AdsManager
{
	private const string ADS_FREE_KEY = "AdsFreeMode";

	public static void ShowGameStateAd(eGameStates state)
	{
		// Any stored value except exactly "True" keeps ads on. The state argument does not change
		// which placement is shown.
		if (PlayerPrefs.GetString(ADS_FREE_KEY) != "True")
			Chartboost.showInterstitial(CBLocation.Default);
	}

	public static void SetAdsFreeModeEnabled()
	{
		// This must stay the exact string that ShowGameStateAd compares against. Save writes it at
		// once instead of waiting for quit.
		PlayerPrefs.SetString(ADS_FREE_KEY, "True");
		PlayerPrefs.Save();
	}
}
