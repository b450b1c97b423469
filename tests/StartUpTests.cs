/*
 * Checks start-up from the splash: the save is read into Utilz.ins, five ad SDKs are started while
 * the first scene opens, and the interstitial and menu load follow on a timer. It also checks the
 * values used with no save and two banner buttons that call AdMob.
 */
using System;
using UnityEngine;
using Xunit;

public class StartUpTests
{
    [Fact]
    public void SplashReadsTheSaveStartsTheAdsThenShowsTheInterstitialAndTheMenu()
    {
        // This Session only deletes the old save, so the save written next is the one the second
        // Session reads.
        new Session();
        Utilz.SerializeObject(new UsersData { BusNo = 1, L2_Unlocked = true });
        var game = new Session(keepSave: true);

        Assert.Equal(1, Utilz.ins.BusNo);
        Assert.True(Utilz.ins.L2_Unlocked);
        foreach (string call in new[] { "admob initAdmob", "unityads Initialize", "heyzap Start", "startapp init", "applovin InitializeSdk" })
        {
            Assert.Contains("ad: " + call, game.Opening);
        }
        // The interstitial must appear between 4.9 and 5.1 seconds, and scene 1 must load between
        // 5.1 and 6.0 seconds.
        Assert.DoesNotContain("showInterstitial", game.Do("wait 4.9"));
        string atFive = game.Do("wait 0.2");
        Assert.Contains("ad: admob showInterstitial", atFive);
        Assert.DoesNotContain("scene 1", atFive);
        Assert.Contains("scene 1", game.Do("wait 0.9"));
        Assert.Contains("MainScreen", game.Do("wait 0.1", "look"));
    }

    [Fact]
    public void WithoutASaveTheDefaultsStand()
    {
        new Session();

        // With no save, BusNo is 2 and every checked flag is false.
        Assert.Equal(2, Utilz.ins.BusNo);
        Assert.False(Utilz.ins.L2_Unlocked || Utilz.ins.L10_Unlocked || Utilz.ins.TimeMode);
    }

    [Fact]
    public void BannerButtonsReachAdMob()
    {
        var game = new Session();

        Assert.Contains("ad: admob showBannerRelative 320x50 TOP_LEFT 0 defaultBanner", game.Do("tap func1"));
        Assert.Contains("ad: admob removeNativeBanner defaultNativeBanner", game.Do("tap func6"));
    }
}
