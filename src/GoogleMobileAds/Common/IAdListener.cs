/*
 * Declares methods that fire ad event handlers, from loading or failing to load through opening,
 * closing and leaving the application.
 */
namespace GoogleMobileAds.Common
{
    internal interface IAdListener
    {
        #region Test methods

        // These methods call the event handlers.
        void FireAdLoaded();
        void FireAdFailedToLoad(string message);
        void FireAdOpened();
        void FireAdClosing();
        void FireAdClosed();
        void FireAdLeftApplication();

        #endregion
    }
}
