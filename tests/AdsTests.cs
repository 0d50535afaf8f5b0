/*
 * Builds a Star popup and an AdManager and runs one step to start them. It then checks that the
 * shown banner moves between the top and bottom of the screen and that it hides and shows again.
 * It also checks that the rewarded video, opened through watchAdButton, runs its reward handler
 * while Time.timeScale is 0. Afterwards five stars are saved, time runs at 1 again and a new video
 * is loaded.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdsTests
{
    [Fact]
    public void BannersMoveAndHideAndAVideoPaysFiveStarsWhileTimeStands()
    {
        Build.Reset();
        Build.Make<Star>("Star");
        AdManager ads = Build.Make<AdManager>("AdManager");
        Host.Step();
        RewardBasedVideoAd video = RewardBasedVideoAd.Instance;
        Assert.True(video.IsLoaded());

        // Hiding before any banner is shown does nothing.
        ads.HideBanner();
        ads.ShowBannerTop();
        // bannerView is read by reflection by its field name. Showing the bottom banner must give
        // a second BannerView object, because the earlier top one is then checked as hidden while
        // the new one is visible.
        BannerView top = (BannerView)Build.Get(ads, "bannerView");
        Assert.Equal(AdPosition.Top, top.Position);
        Assert.True(top.Visible);
        ads.ShowBannerBottom();
        BannerView bottom = (BannerView)Build.Get(ads, "bannerView");
        Assert.Equal(AdPosition.Bottom, bottom.Position);
        Assert.True(bottom.Visible);
        Assert.False(top.Visible);
        ads.HideBanner();
        Assert.False(bottom.Visible);
        ads.ShowBannerAgain();
        Assert.True(bottom.Visible);
        ads.ChangeBannerPosition(AdPosition.Top);
        Assert.Equal(AdPosition.Top, bottom.Position);

        // The -1 start value fails the check below if the reward handler never runs.
        float timeScaleWhileOpen = -1;
        video.OnAdRewarded += (sender, reward) => timeScaleWhileOpen = Time.timeScale;
        ads.watchAdButton();
        Assert.Equal(0, timeScaleWhileOpen);
        Assert.Equal(5, Build.Stars);
        Assert.Equal(1, Time.timeScale);
        Assert.True(video.IsLoaded());
    }
}
