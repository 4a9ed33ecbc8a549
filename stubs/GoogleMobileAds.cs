// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api, GoogleMobileAds.Common). No ad
// service is reached: LoadAd marks the ad loaded and raises OnAdLoaded; Show of a loaded ad prints
// "ad: <kind> shown", raises its events and uses the ad up.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class Reward : EventArgs
    {
    }

    public abstract class Ad
    {
        readonly string kind;
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
#pragma warning disable CS0067 // attached by the game; no ad fails to load or leaves the app here
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
#pragma warning restore CS0067

        protected Ad(string kind) { this.kind = kind; }

        protected void Load()
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("ad: " + kind + " shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Shown();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void Shown() { }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) : base("interstitial") { }

        public void LoadAd(AdRequest request) { Load(); }

        /// <summary>Releases the ad; there is no native ad behind it here.</summary>
        public void Destroy() { }
    }

    public class RewardBasedVideoAd : Ad
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        RewardBasedVideoAd() : base("rewarded video") { }

        public void LoadAd(AdRequest request, string adUnitId) { Load(); }

        protected override void Shown()
        {
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward());
        }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) : base("banner") { }

        public void LoadAd(AdRequest request) { Load(); }

        public new void Show() { Console.WriteLine("ad: banner shown"); }

        public void Hide() { Console.WriteLine("ad: banner hidden"); }
    }
}

namespace GoogleMobileAds.Common
{
    public interface IMobileAdsClient
    {
        void Initialize(string appId);
    }
}
