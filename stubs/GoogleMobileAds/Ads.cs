// Stand-in for the mobile ad network plug-in: the ad size and request, and one client for banners and
// interstitials that loads at once and prints what it shows, hides and destroys.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);

        public int width, height;

        public AdSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>
    /// Empty here, while the plug-in's AdRequest carries targeting options and is built through
    /// AdRequest.Builder.
    /// </summary>
    public class AdRequest
    {
    }
}

namespace GoogleMobileAds.Common
{
    internal class StandInAdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        internal string kind, adUnitId;
        internal bool loaded, shown;
        internal IInAppPurchaseListener purchaseListener;       // Kept; no purchase is ever reported

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            kind = "banner " + adSize.width + "x" + adSize.height + " at " + position;
            this.adUnitId = adUnitId;
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            kind = "interstitial";
            this.adUnitId = adUnitId;
        }

        /// <summary>
        /// Succeeds at once and ignores the request, unlike the plug-in, which fetches an ad over
        /// the network.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowBannerView()
        {
            Print("shown");
        }

        public void ShowInterstitial()
        {
            loaded = false;
            Print("shown");
        }

        public void HideBannerView()
        {
            Print("hidden");
        }

        public void DestroyBannerView()
        {
            Print("destroyed");
        }

        public void DestroyInterstitial()
        {
            Print("destroyed");
        }

        public void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey)
        {
            purchaseListener = listener;
        }

        void Print(string what)
        {
            shown = what == "shown";
            Console.WriteLine("ad: " + kind + " " + adUnitId + " " + what);
        }
    }
}
