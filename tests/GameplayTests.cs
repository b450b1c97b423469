/*
 * Drives the game through a scripted Session to test the gameplay scene once a level and bus are
 * chosen from the menu. Each test steps the session with taps, drives and timed waits, then checks
 * several things: the scene objects, the countdown label, Utilz.ins fields, the saved PlayerPrefs
 * and the events that Do returns, such as scene loads, ad requests and opened addresses.
 * PlayLevelOne gives most tests a common starting point in level 1. Timer reads the countdown text
 * for the time-mode tests.
 */
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests
{
    /// <summary>Through the menu into level 1, 0.8 s after the gameplay scene opened.</summary>
    static Session PlayLevelOne(string mode, string bus = "Select_MetroBus")
    {
        var game = new Session();
        game.ToLevelSelect(mode, bus);
        // The menu loads the gameplay scene 1.6 s after the level tap (see the menu tests), so
        // waiting 2.4 s lands 0.8 s into it, after the camera has come on between 0.5 and 0.7 s.
        game.Do("tap Level_One", "wait 2.4");
        return game;
    }

    /// <summary>
    /// Callers parse the returned text as an int, and Find returns null while the label is absent,
    /// so call this only once the timer is shown.
    /// </summary>
    static string Timer()
    {
        return Session.Find("Timer").GetComponent<Text>().text;
    }

    [Fact]
    public void TheChosenLevelAndBusStandAtTheSpawnAndTheCameraComesOn()
    {
        var game = new Session();
        game.ToLevelSelect("FreeMode", "Select_YellowBus");
        // The first 1.6 s brings the gameplay scene up, and 0.5 s more is the moment checked,
        // before the camera appears.
        game.Do("tap Level_One", "wait 1.6", "wait 0.5");
        Assert.NotNull(Session.Find("Level1(Clone)"));
        Assert.Equal("MetroYellow", GameObject.FindGameObjectWithTag("Player").name);
        Assert.Equal(Vector3.zero, GameObject.FindGameObjectWithTag("busposition").transform.position);
        Assert.Null(Session.Find("Timer"));
        Assert.Null(Session.Find("MCamera"));

        // Between 0.5 and 0.7 s into the scene the camera turns on and the loading screen is
        // removed.
        game.Do("wait 0.2");
        Assert.NotNull(Session.Find("MCamera"));
        Assert.Null(Session.Find("LoadingScr"));
    }

    [Fact]
    public void EachLevelHasItsOwnTimerInTimeMode()
    {
        var game = PlayLevelOne("timeMode");
        // Ten expected limits, one per level in order, and each pass taps LoadNextLevel and waits
        // 0.1 s so the next level is instantiated before it is checked.
        foreach (int seconds in new[] { 60, 55, 65, 50, 70, 75, 90, 85, 90, 80 })
        {
            // Level 1 reads 60 here although the menu set 40 on the tap (see the menu tests), so
            // the gameplay scene assigns its own limit.
            Assert.Equal(seconds, Utilz.ins.LevelTimer);
            Assert.NotNull(Session.Find("Level" + Utilz.ins.CurrLevel + "(Clone)"));
            game.Do("tap LoadNextLevel", "wait 0.1");
        }
    }

    [Fact]
    public void TheCountdownDropsEachSecondAndAtZeroTheLevelFailsAndIsSaved()
    {
        var game = PlayLevelOne("timeMode");
        game.Do("wait 0.1");
        int start = int.Parse(Timer());
        game.Do("wait 10");
        // A range rather than one value, since where the 10 s window falls against the ticks
        // decides whether 9 or 10 seconds are counted.
        Assert.InRange(start - int.Parse(Timer()), 9, 10);

        // Clearing the save first means the read below can only pass if the failure wrote a fresh
        // save.
        PlayerPrefs.SetString(Utilz.serializeObjPrefs, "");
        // The 52 s more puts this about 62 s past the first read, beyond level 1's 60 s limit, so
        // the result scene 3 loads.
        Assert.Contains("scene 3", game.Do("wait 52"));
        Assert.False(Utilz.ins.isCurrLevelCleared);
        Assert.False(Utilz.LoadFromXMLString(PlayerPrefs.GetString(Utilz.serializeObjPrefs)).isCurrLevelCleared);
    }

    [Fact]
    public void TheCountdownHoldsWhileTheBusIsStopped()
    {
        var game = PlayLevelOne("timeMode");
        // Arriving at the pickup stop and waiting 3.5 s sets BusController.stopBus, and for the
        // next 4 s the label must not change.
        game.Do("drive busstopick", "wait 3.5");
        Assert.True(BusController.stopBus);
        string held = Timer();
        game.Do("wait 4");
        Assert.Equal(held, Timer());

        // By 11.5 s after arrival boarding is over, stopBus clears and the countdown moves again.
        game.Do("wait 4");
        Assert.False(BusController.stopBus);
        Assert.NotEqual(held, Timer());
    }

    [Fact]
    public void PauseResumeRetryMenuAndNextLevel()
    {
        var game = PlayLevelOne("timeMode");
        // Pausing returns an ad request and sets timeScale to 0, which is why the label below
        // stays fixed over 3 s.
        Assert.Contains("ad: unityads Show", game.Do("tap PauseGameNow"));
        Assert.Equal(0, Time.timeScale);
        // The player bus and MCamera are missing from the shown objects while paused.
        Assert.Equal("Level_Controller PauseGame Timer Controls VehicleManager Level1(Clone)", Session.Shown());
        Assert.Null(GameObject.FindGameObjectWithTag("Player"));
        string paused = Timer();
        game.Do("wait 3");
        Assert.Equal(paused, Timer());

        // Within 0.7 s after resume, timeScale is back to 1, the bus and camera return and the
        // pause panel is gone.
        game.Do("tap ResumeGameNow", "wait 0.7");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("MetroRed", GameObject.FindGameObjectWithTag("Player").name);
        Assert.Equal("Level_Controller Timer Controls VehicleManager MCamera Level1(Clone)", Session.Shown());

        Assert.Equal("open market://details?id=com.example.gameone", game.Do("tap gotoPrado").Trim());
        Assert.Equal("open market://details?id=com.example.gameone", game.Do("tap gotoCS").Trim());
        // Retry reloads scene 2 with CurrLevel still 1, while LoadNextLevel reloads the same scene
        // with level 2.
        Assert.Contains("scene 2", game.Do("tap ReTryGameNow"));
        Assert.Equal(1, Utilz.ins.CurrLevel);
        Assert.Contains("scene 2", game.Do("wait 0.1", "tap LoadNextLevel"));
        Assert.NotNull(Session.Find("Level2(Clone)"));
        Assert.Contains("scene 0", game.Do("wait 0.1", "tap GotoMainMenu"));
    }

    [Fact]
    public void AtThePickupStopThePassengersBoardAndTheControlsComeBack()
    {
        var game = PlayLevelOne("FreeMode");
        GameObject bus = GameObject.FindGameObjectWithTag("Player");
        GameObject camera = Session.Find("MCamera");
        GameObject[] civilians = GameObject.FindGameObjectsWithTag("civilian");
        // The door stays shut 2 s after arrival and opens by 2.5 s.
        game.Do("drive busstopick", "wait 2");
        Assert.False(bus.GetComponent<Animator>().GetBool("opendoor"));

        game.Do("wait 0.5");
        Assert.True(bus.GetComponent<Animator>().GetBool("opendoor"));
        Assert.Null(Session.Find("Controls"));
        // While the door is open the controls are hidden, every civilian walks and the camera
        // switches from VehicleCameraController to CameraLooking.
        Assert.All(civilians, c => Assert.True(c.GetComponent<civilianWAlk>().enabled && c.GetComponent<Animator>().GetBool("walk")));
        Assert.True(camera.GetComponent<CameraLooking>().enabled);
        Assert.False(camera.GetComponent<VehicleCameraController>().enabled);

        // By 8 s the civilians are inactive children of the bus, the camera sits at PassengerView
        // and the driving camera is back, but the controls only reappear between 8 and 10.6 s.
        game.Do("wait 5.5");
        Assert.All(civilians, c => Assert.True(!c.activeSelf && c.transform.parent == bus.transform));
        Assert.Equal(Session.Find("PassengerView").transform.position, camera.transform.position);
        Assert.False(bus.GetComponent<Animator>().GetBool("opendoor"));
        Assert.False(camera.GetComponent<CameraLooking>().enabled);
        Assert.True(camera.GetComponent<VehicleCameraController>().enabled);
        Assert.Null(Session.Find("Controls"));

        game.Do("wait 2.6");
        Assert.NotNull(Session.Find("Controls"));
    }

    [Fact]
    public void AtTheDropStopThePassengersAlightAndTheFirstAtTheBusStopClearsTheLevel()
    {
        var game = PlayLevelOne("FreeMode");
        // The 9 s wait finishes boarding at the pickup, and 3.1 s at the drop stop lets the three
        // passengers start walking to it.
        game.Do("drive busstopick", "wait 9", "drive busstopdrop", "wait 3.1");
        GameObject[] civilians = GameObject.FindGameObjectsWithTag("civilian");
        Assert.Equal(3, civilians.Length);
        Assert.All(civilians, c => Assert.True(c.GetComponent<civilianWalktoStop>().enabled));
        PlayerPrefs.SetString(Utilz.serializeObjPrefs, "");

        // Within 4 s the first passenger at the stop clears level 1, unlocks level 2 but not 3,
        // and writes that to the cleared save.
        Assert.Contains("scene 3", game.Do("wait 4"));
        Assert.True(Utilz.ins.isCurrLevelCleared);
        Assert.True(Utilz.ins.L2_Unlocked);
        Assert.False(Utilz.ins.L3_Unlocked);
        Assert.True(Utilz.LoadFromXMLString(PlayerPrefs.GetString(Utilz.serializeObjPrefs)).L2_Unlocked);
    }

    [Fact]
    public void LeavingAStopEarlyResetsItsWait()
    {
        var game = PlayLevelOne("FreeMode");
        GameObject bus = GameObject.FindGameObjectWithTag("Player");
        // Leaving the pickup after 1 s and coming back restarts the wait: 2 s after the return (3
        // s in all) the door is still shut, though an unbroken stop opens it by 2.5 s.
        game.Do("drive busstopick", "wait 1", "drive busstopdrop", "drive busstopick", "wait 2");
        Assert.False(bus.GetComponent<Animator>().GetBool("opendoor"));

        game.Do("wait 0.6");
        Assert.True(bus.GetComponent<Animator>().GetBool("opendoor"));
    }

    [Fact]
    public void CarsDriveToTheirTargetsAndOneThatTheBusHitsStops()
    {
        var game = PlayLevelOne("FreeMode");
        GameObject hit = Session.Find("Car1"), other = Session.Find("Car2");
        Vector3 start = other.transform.position;
        game.Do("drive carOne");
        Vector3 stopped = hit.transform.position;
        Assert.True(hit.GetComponent<TraficController>().collisionWithBus);

        // After 40 s the hit car is still where the collision left it, while the other car has
        // ended exactly on Car2Target.
        game.Do("wait 40");
        Assert.Equal(stopped, hit.transform.position);
        Assert.NotEqual(start, other.transform.position);
        Assert.Equal(Session.Find("Car2Target").transform.position, other.transform.position);
    }

    [Fact]
    public void TheStopArrowsBlink()
    {
        var game = PlayLevelOne("FreeMode");
        Renderer arrow = Session.Find("PickupStopArrow").GetComponent<Renderer>();
        Assert.True(arrow.enabled);
        // The look output lists each object with its position and marks a disabled renderer
        // hidden: the arrow is off at 0.3 s and on again at 0.5 s.
        Assert.Contains("PickupStopArrow (0.0, 4.0, 20.0) hidden", game.Do("wait 0.3", "look"));
        Assert.Contains("PickupStopArrow (0.0, 4.0, 20.0)\n", game.Do("wait 0.2", "look"));
    }
}
