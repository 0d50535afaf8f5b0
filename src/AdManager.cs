using GoogleMobileAds.Api;
using System;
using UnityEngine;

/// <summary>
/// Owns the banner and rewarded-video ads, and other scripts reach it through Instance.
/// </summary>
public class AdManager : MonoBehaviour
{

    private BannerView bannerView;
    private RewardBasedVideoAd rewardBasedVideo;
    public bool positionbottom = true;
    public bool bannerposition = true;

    public static AdManager Instance
    {
        get; set;
    }

    // Use this for initialization
    public void Start()
    {
        Instance = this;
        // Survives scene loads so the ad handlers and banner stay alive.
        DontDestroyOnLoad(gameObject);

        string appId = "YOUR_ADMOB_APP_ID";
        MobileAds.Initialize(appId);

        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        // Called when an ad request has successfully loaded.
        this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        // Called when the ad starts to play.
        this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        // Called when the user should be rewarded for watching a video.
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;

        // Preloads a video so the first tap can show it.
        RequestRewardedVideo();
    }
    public void watchAdButton()
    {
        // When no video is ready, the tap only starts a load, and the player must tap again once
        // it arrives.
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            RequestRewardedVideo();
        }
    }
    private string testId = "YOUR_BANNER_AD_UNIT_ID";
    private string testRewardedId = "YOUR_REWARDED_AD_UNIT_ID";

    private void RequestRewardedVideo()
    {

        string adUnitId = testRewardedId;

        AdRequest request = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID").Build();
        // Load the rewarded video ad with the request.

        this.rewardBasedVideo.LoadAd(request, adUnitId);
    }

    public void ShowBannerBottom()
    {
        String adUnitId = testId;

        // Destroys the old banner first so only one exists at a time.
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
        // Create a 320x50 banner at the bottom of the screen.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID").Build();



        // Load the banner with the request.
        bannerView.LoadAd(request);
    }

    public void ShowBannerTop()
    {
        String adUnitId = testId;

        if (bannerView != null)
        {
            bannerView.Destroy();
        }
        // Create a 320x50 banner at the top of the screen.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID").Build();



        // Load the banner with the request.
        bannerView.LoadAd(request);
    }

    public void HideBanner()
    {
        // Only hides, so ShowBannerAgain can bring the same banner back.
        if (bannerView != null)
        {
            bannerView.Hide();
        }

    }
    public void ShowBannerAgain()
    {

        if (bannerView != null)
        {
            bannerView.Show();
        }

    }

    public void ChangeBannerPosition(AdPosition adposition)
    {
        if (bannerView != null)
        {
            bannerView.SetPosition(adposition);
        }
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        // Pauses game time while the video is open, and the closed handler restores it.
        Time.timeScale = 0;
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
        Time.timeScale = 1;
        // Starts loading the next video right away so a later tap finds one ready.
        RequestRewardedVideo();
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);
        // Grants a fixed 5 stars, whatever amount the ad reports.
        Star.instance.WonStar(5);

    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }
}
