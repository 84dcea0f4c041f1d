using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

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
