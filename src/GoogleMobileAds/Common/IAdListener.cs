namespace GoogleMobileAds.Common
{
    // An ad listener that can be attached to an AdLoader to listen for ad state changes.
    internal interface IAdListener
    {
        // Called when an ad is successfully received.
        void FireAdLoaded();

        // Called when an ad request failed.
        void FireAdFailedToLoad(string message);

        // Called when an ad opens an overlay that covers the screen.
        void FireAdOpened();

        // Called when an ad is about to return to the application.
        void FireAdClosing();

        // Called when an ad is closed.
        void FireAdClosed();

        // Called when an ad action will leave the application.
        void FireAdLeftApplication();
    }
}
