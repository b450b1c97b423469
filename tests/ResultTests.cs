/*
 * Checks the end-of-level flow through the Session driver. A delivered level loads scene 3 and
 * shows the complete panel after a loading screen. A level that runs out of time shows the fail
 * panel. The panel buttons then lead to the level select, a retry, the main menu or scene 0. Every
 * test starts with a new Session, which removes the saved PlayerPrefs unless keepSave is set.
 */
using UnityEngine;
using Xunit;

public class ResultTests
{
    [Fact]
    public void AClearedLevelShowsTheCompletePanelThenTheLevelSelectLeadsOn()
    {
        var game = new Session();
        game.ToLevelSelect("FreeMode", "Select_MetroBus");
        game.Do("tap Level_One", "wait 2.4");
        string result = game.Deliver();
        Assert.Contains("scene 3", result);
        Assert.Contains("ad: unityads Show", result);

        // At first LvlComp and LoadingScreen are the only active top-level objects; 0.6 seconds
        // later Comp_Levl has taken the loading screen's place.
        Assert.Equal("LvlComp LoadingScreen", Session.Shown());
        game.Do("wait 0.6");
        Assert.Equal("LvlComp Comp_Levl", Session.Shown());
        Assert.Contains("ad: heyzap Show", game.Do("tap ShowHeyzappaddddd"));

        game.Do("tap LoadNextLevel");
        Assert.Equal("LvlComp Comp_Levl LevelSel", Session.Shown());
        // After level one is cleared, Level2 shows the sprite named level2.
        Assert.Equal("level2", Session.Find("Level2").GetComponent<UnityEngine.UI.Image>().sprite.name);
        // Level_Three prints nothing, while Level_Two shows an AdMob interstitial and sets
        // CurrLevel to 2; scene 2 loads within the next 1.6 seconds.
        Assert.Equal("", game.Do("tap Level_Three"));
        Assert.Contains("ad: admob showInterstitial", game.Do("tap Level_Two"));
        Assert.Equal(2, Utilz.ins.CurrLevel);
        Assert.Contains("scene 2", game.Do("wait 1.6"));
    }

    [Fact]
    public void AFailedLevelShowsTheFailPanelAndItsButtonsLeave()
    {
        var game = new Session();
        game.ToLevelSelect("timeMode", "Select_MetroBus");
        game.Do("tap Level_One", "wait 1.6");
        // Waiting 62 seconds in timeMode without delivering fails the level.
        string result = game.Do("wait 62");
        Assert.Contains("scene 3", result);
        Assert.Contains("NativeL", result);
        Assert.Contains("ad: heyzap Show", result);

        game.Do("wait 1.2");
        Assert.Equal("LvlComp Fail_Levl", Session.Shown());
        Assert.Contains("scene 2", game.Do("tap LoadCurrLvl"));
        // The retry reloads scene 2, so the level has to fail again and the 1.2-second delay has
        // to pass before LoadMainMenu is on show.
        game.Do("wait 62", "wait 1.2");
        Assert.Contains("scene 0", game.Do("tap LoadMainMenu"));
    }

    [Fact]
    public void NextAfterTheLastLevelGoesBackToTheSplash()
    {
        new Session();
        // The first Session clears the save and the second keeps this one, so Level_10 can be
        // tapped.
        Utilz.SerializeObject(new UsersData { L10_Unlocked = true });
        var game = new Session(keepSave: true);
        game.ToLevelSelect("FreeMode", "Select_MetroBus");
        game.Do("tap Level_10", "wait 2.4");
        game.Deliver();

        // Next after level 10 loads scene 0 instead of another level.
        Assert.Contains("scene 0", game.Do("wait 1.2", "tap LoadNextLevel"));
    }
}
