// Plain stand-in for the mobile ads SDK (GoogleMobileAds.Api). It talks to no server: a load always
// succeeds at once, and showing a video plays no ad but raises the SDK's events in their order.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        /// <summary>Starts the SDK afresh: a new rewarded-video instance with no handlers.</summary>
        public static void Initialize(string appId) => RewardBasedVideoAd.Instance = new RewardBasedVideoAd();
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) => this;
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class RewardBasedVideoAd
    {
        bool loaded;

        public static RewardBasedVideoAd Instance { get; internal set; } = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;

        /// <summary>Plays the loaded video through: opening, started, rewarded, closed. It is used up.</summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView
    {
        public AdPosition Position { get; private set; }
        public bool Visible { get; private set; }
        bool destroyed;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) => Position = position;

        /// <summary>The banner shows once loaded.</summary>
        public void LoadAd(AdRequest request) => Visible = true;
        /// <summary>A destroyed banner never shows again.</summary>
        public void Show() => Visible = !destroyed;
        public void Hide() => Visible = false;
        public void Destroy() { destroyed = true; Visible = false; }
        public void SetPosition(AdPosition position) => Position = position;
    }
}
