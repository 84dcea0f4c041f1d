namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // A client interface to use to communicate with the underlying platform specific
    // implementation for the GoogleMobileAdsPlugin Interstitial.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Makes a ad request.
        void LoadAd(AdRequest request);

        // Returns whether an interstitial ad has been successfully loaded.
        bool IsLoaded();

        // Shows interstitial ad.
        void ShowInterstitial();

        // Destroys the interstitial.
        void DestroyInterstitial();
    }
}
