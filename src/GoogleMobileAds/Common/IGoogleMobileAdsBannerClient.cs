namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // A client interface to use to communicate with the underlying platform specific
    // implementation for the GoogleMobileAdsPlugin Banner.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Makes a ad request.
        void LoadAd(AdRequest request);

        // Shows the ad.
        void ShowBannerView();

        // Hides the ad.
        void HideBannerView();

        // Destroys banner view.
        void DestroyBannerView();
    }
}
