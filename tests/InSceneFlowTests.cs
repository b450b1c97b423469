/*
 * Starts the session with argument 4 and tests a flow where level choice and play happen in one
 * scene. Menu panels on the canvas switch in place, the chosen level and bus are instantiated
 * beside them, and the camera then follows the bus. Panels reports which of six named panels
 * exist.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InSceneFlowTests
{
    static string Panels()
    {
        // The fixed array sets the output order, so assertions follow this order and not the
        // hierarchy's.
        return string.Join(" ", new[] { "MainScreen", "MainMenu", "BusMenu", "SelectLEvel", "GameControls", "LoadingScreen" }
            .Where(name => Session.Find(name) != null));
    }

    [Fact]
    public void ALevelIsBuiltInTheSceneBehindTheLoadingScreen()
    {
        var game = new Session(4);
        game.Do("wait 0.02");
        Assert.Equal("UiController Sec_Camera canvas", Session.Shown());
        Assert.Equal("MainScreen MainMenu", Panels());

        game.Do("tap OnPlayGame");
        Assert.Equal("MainScreen BusMenu", Panels());
        game.Do("tap CityBus_select");
        Assert.Equal(0, UiController.BusNo);
        Assert.Equal("MainScreen SelectLEvel", Panels());

        // The level and bus are instantiated at the tap with no scene load, and the loading screen
        // covers them until, by 2 s, the map and camera are shown and only GameControls is left.
        game.Do("tap Level5");
        Assert.Equal(5, UiController.ins.LevelNo);
        Assert.NotNull(Session.Find("Level5(Clone)"));
        Assert.Equal("City_Bus", GameObject.FindGameObjectWithTag("Player").name);
        Assert.Equal("GameControls LoadingScreen", Panels());
        Assert.Equal(RenderMode.ScreenSpaceOverlay, Session.Find("canvas").GetComponent<Canvas>().renderMode);
        Assert.Equal("UiController VehicleManager Main_Camera canvas Level5(Clone)", Session.Shown());

        game.Do("wait 0.5");
        Assert.Null(Session.Find("Main_Camera"));
        game.Do("wait 1.5");
        Assert.Equal("UiController Map VehicleManager Main_Camera canvas Level5(Clone)", Session.Shown());
        Assert.Equal("GameControls", Panels());

        Assert.Contains("quit", game.Do("tap QuitGame"));
    }

    [Fact]
    public void TheCameraFollowsTheBus()
    {
        var game = new Session(4);
        game.Do("tap OnPlayGame", "tap Metro_select", "tap LevelOne", "wait 2");
        GameObject bus = GameObject.FindGameObjectWithTag("Player");
        Assert.Equal("Metro_Bus", bus.name);

        game.Do("drive busstopdrop", "wait 2");
        Assert.Equal(new Vector3(0, 0, 60), bus.transform.position);
        // After the bus reaches the drop stop at (0, 0, 60), the camera must sit at the bus-local
        // point (0, 3, 3) to within 0.01 units.
        Assert.True(Vector3.Distance(bus.transform.TransformPoint(0, 3, 3), Session.Find("Main_Camera").transform.position) < 0.01f);
    }
}
