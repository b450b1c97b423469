/*
 * Tests the menu scene through Session: after a 7 s wait the main screen is shown, and taps move
 * between the mode, bus and level screens. Assertions check the shown objects and the Utilz.ins
 * fields that each choice sets. They also check the saved PlayerPrefs and the ad, address, scene
 * and quit events that Do returns.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuButtonsMoveBetweenTheScreens()
    {
        var game = new Session();
        // Seven seconds takes the scene past its start to the main screen, and most tests here
        // begin with this wait.
        game.Do("wait 7");
        Assert.Equal("Main_Menu MainScreen", Session.Shown());

        game.Do("tap OnPlayGame");
        Assert.Equal("Main_Menu TimeMode", Session.Shown());
        Assert.Contains("ad: startapp showAd", game.Do("tap backFromTimeModeotMain"));
        Assert.Equal("Main_Menu MainScreen", Session.Shown());
        game.Do("tap OnPlayGame", "tap timeMode");
        Assert.True(Utilz.ins.TimeMode);
        Assert.Equal("Main_Menu BusMenu", Session.Shown());
        Assert.Contains("ad: startapp showAd", game.Do("tap backFromBusMenutoTime"));
        game.Do("tap FreeMode", "tap Select_BlueBus");
        Assert.False(Utilz.ins.TimeMode);
        Assert.Contains("ad: startapp showAd", game.Do("tap backFromLeveltoBus"));
        Assert.Equal("Main_Menu BusMenu", Session.Shown());
        Assert.Contains("ad: heyzap Show", game.Do("tap ShowHeyzappaddddd"));
    }

    [Fact]
    public void EscapeOnTheMainScreenAsksToQuitAndSaves()
    {
        var game = new Session();
        // Escape on the mode screen writes no save; only on the main screen does it open the quit
        // prompt and save.
        game.Do("wait 7", "tap OnPlayGame", "key escape");
        Assert.Equal("", PlayerPrefs.GetString(Utilz.serializeObjPrefs));

        game.Do("tap backFromTimeModeotMain", "key escape");
        Assert.Equal("Main_Menu MainScreen QuitGameScr", Session.Shown());
        Assert.NotEqual("", PlayerPrefs.GetString(Utilz.serializeObjPrefs));
        game.Do("tap HideQuitGameScr");
        Assert.Equal("Main_Menu MainScreen", Session.Shown());

        // Clearing the save before quitting shows that QuitGame writes its own save.
        PlayerPrefs.SetString(Utilz.serializeObjPrefs, "");
        Assert.Contains("quit", game.Do("tap QuitGame"));
        Assert.True(Engine.quit);
        Assert.NotEqual("", PlayerPrefs.GetString(Utilz.serializeObjPrefs));
    }

    [Fact]
    public void TheCarouselStepsThroughTheThreeBusesAndStopsAtTheEnds()
    {
        var game = new Session();
        game.Do("wait 7", "tap OnPlayGame", "tap FreeMode");
        string[] models = { "RedMetroBus", "YellowMetroBus", "BlueMetroBus" };
        string showing() => string.Join(" ", models.Where(m => Session.Find(m) != null));

        Assert.Equal("RedMetroBus", showing());
        // Next stops at the last bus and Prev at the first, so the third tap each way shows the
        // end model again.
        foreach (string expected in new[] { "YellowMetroBus", "BlueMetroBus", "BlueMetroBus" })
        {
            game.Do("tap NextBus");
            Assert.Equal(expected, showing());
        }
        foreach (string expected in new[] { "YellowMetroBus", "RedMetroBus", "RedMetroBus" })
        {
            game.Do("tap PrevBus");
            Assert.Equal(expected, showing());
        }
        // The shown model turns over time, and its rotation changes within 1 s.
        Quaternion before = Session.Find("RedMetroBus").transform.rotation;
        game.Do("wait 1");
        Assert.NotEqual(before, Session.Find("RedMetroBus").transform.rotation);
    }

    [Fact]
    public void EachBusButtonPicksItsBusAndOpensTheLevelSelect()
    {
        var game = new Session();
        game.Do("wait 7", "tap OnPlayGame", "tap FreeMode");

        // The buttons map in order to BusNo 0, 1 and 2, and back returns to the bus menu for the
        // next pass.
        foreach ((string button, int busNo) in new[] { ("Select_MetroBus", 0), ("Select_YellowBus", 1), ("Select_BlueBus", 2) })
        {
            game.Do("tap " + button);
            Assert.Equal(busNo, Utilz.ins.BusNo);
            Assert.Equal("Main_Menu SelectLEvel", Session.Shown());
            game.Do("tap backFromLeveltoBus");
        }
    }

    [Fact]
    public void ALockedLevelShowsTheLockAndIgnoresTheTap()
    {
        var game = new Session();
        game.ToLevelSelect("timeMode", "Select_MetroBus");
        Assert.Equal("level1", Session.Find("Level1").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal("lock", Session.Find("Level2").GetComponent<UnityEngine.UI.Image>().sprite.name);

        // Tapping the locked level yields no output at all, even after 2 s, and leaves CurrLevel
        // at 0.
        Assert.Equal("", game.Do("tap Level_Two", "wait 2"));
        Assert.Equal(0, Utilz.ins.CurrLevel);
        Assert.Equal("Main_Menu SelectLEvel", Session.Shown());
    }

    [Fact]
    public void AnOpenLevelLoadsTheGameplaySceneAfterTheInterstitial()
    {
        var game = new Session();
        game.ToLevelSelect("timeMode", "Select_MetroBus");

        Assert.Contains("ad: admob showInterstitial", game.Do("tap Level_One"));
        // The menu sets the limit to 40 for level 1, and the gameplay scene later shows 60.
        Assert.Equal((1, 40), (Utilz.ins.CurrLevel, Utilz.ins.LevelTimer));
        Assert.Contains("LoadingScreen", Session.Shown());
        // Scene 2 loads between 1.5 and 1.6 s after the tap.
        Assert.DoesNotContain("scene 2", game.Do("wait 1.5"));
        Assert.Contains("scene 2", game.Do("wait 0.1"));
    }

    [Fact]
    public void LinksOpenTheirStoreAddresses()
    {
        var game = new Session();
        game.Do("wait 7");

        // Each button's output is exactly one open command, and gotoPrado and gotoCS share one
        // address.
        Assert.Equal("open market://details?id=com.example.offroad.drive.extreme.race.free.apps", game.Do("tap gotoPrado").Trim());
        Assert.Equal("open market://details?id=com.example.classic.ultimate.car.parking.free.apps", game.Do("tap gotoParking").Trim());
        Assert.Equal("open market://details?id=com.example.offroad.drive.extreme.race.free.apps", game.Do("tap gotoCS").Trim());
        Assert.Equal("open market://details?id=com.example.yellow.taxi.driving.modern.free.apps", game.Do("tap gotoTaxi").Trim());
        Assert.Equal("open market://details?id=com.example.bus.city.sim.free.apps", game.Do("tap Rate_US").Trim());
    }
}
