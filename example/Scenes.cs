/*
 * Builds each scene's objects by build index when the engine calls its scene builder, setting each
 * script's fields to objects made here. Make creates each object under an optional parent, with a
 * position and a tag. Box gives an object a sized collider. Model, Bus, Level, Stop and Car
 * combine these into bus models, buses, levels, stops and cars. The engine holds back activation
 * while a scene is built, so anything set inactive here gets no Awake and is missed by tag
 * searches until it is activated.
 */
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes by build index, built in code with just the objects that their scripts'
/// fields, tags and GetComponent calls need. There is no art: a sprite is a named placeholder.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// An index outside 0 to 4 matches no case, so the scene stays empty once the engine has
    /// cleared the old one.
    /// </summary>
    public static void Build(int index)
    {
        switch (index)
        {
            case 0:
                Splash();
                break;
            case 1:
                MainMenu();
                break;
            case 2:
                Gameplay();
                break;
            case 3:
                Result();
                break;
            case 4:
                InSceneFlow();
                break;
        }
    }

    static void Splash()
    {
        Make("initialize").AddComponent<initialize>();
        Make("AdInitialization").AddComponent<AdInitialization>();
    }

    static void MainMenu()
    {
        Main_Menu menu = Make("Main_Menu").AddComponent<Main_Menu>();
        menu.MainScreen = Make("MainScreen");
        menu.TimeMode = Make("TimeMode");
        menu.BusMenu = Make("BusMenu");
        // Only the red model starts shown, and the yellow and blue ones are inactive, so their
        // busRot gets no Awake until they are activated.
        menu.RedMetroBus = Model("RedMetroBus", menu.BusMenu, true);
        menu.YellowMetroBus = Model("YellowMetroBus", menu.BusMenu, false);
        menu.BlueMetroBus = Model("BlueMetroBus", menu.BusMenu, false);
        menu.SelectLEvel = LevelSelect("SelectLEvel");
        menu.LoadingScreen = Make("LoadingScreen");
        menu.QuitGameScr = Make("QuitGameScr");
    }

    static GameObject Model(string name, GameObject busMenu, bool shown)
    {
        GameObject model = Make(name, busMenu);
        model.AddComponent<busRot>();
        model.SetActive(shown);
        return model;
    }

    /// <summary>Ten level buttons, each an Image with its own sprite, and the lock sprite.</summary>
    static GameObject LevelSelect(string name)
    {
        GameObject panel = Make(name);
        LockedLevels locks = panel.AddComponent<LockedLevels>();
        locks.lockedImage = new Sprite { name = "lock" };
        // Buttons follow the level number, so levels[0] is Level1, and each sprite is named after
        // its level: look shows Level3 as sprite level3 until it is given the lock sprite.
        locks.levels = Enumerable.Range(1, 10).Select(i =>
        {
            Image button = Make("Level" + i, panel).AddComponent<Image>();
            button.sprite = new Sprite { name = "level" + i };
            return button;
        }).ToArray();
        return panel;
    }

    static void Gameplay()
    {
        Level_Controller controller = Make("Level_Controller").AddComponent<Level_Controller>();
        controller.Levels = Levels();
        controller.LoadingScr = Make("LoadingScr");
        controller.PauseGame = Make("PauseGame");
        controller.timer = Make("Timer").AddComponent<Text>();
        GameObject controls = Make("Controls");
        controller.VehicleManager = Make("VehicleManager");
        controller.VehicleManager.AddComponent<VehicleManager>();
        // The three buses share one Controls object and start inactive, so a search for the Player
        // tag finds none of them until one is activated.
        controller.MetroRed = Bus("MetroRed", controller.VehicleManager, controls);
        controller.MetroYellow = Bus("MetroYellow", controller.VehicleManager, controls);
        controller.MetroBlue = Bus("MetroBlue", controller.VehicleManager, controls);
        controller.MCamera = Make("MCamera", null, new Vector3(0, 5, -10), "MainCamera");
        controller.MCamera.AddComponent<VehicleCameraController>();
        // Added disabled, so it gets Awake when the roots are refreshed after building, but
        // OnEnable and Start only once it is enabled.
        controller.MCamera.AddComponent<CameraLooking>().enabled = false;
    }

    static GameObject Bus(string name, GameObject vehicleManager, GameObject controls)
    {
        GameObject bus = Make(name, vehicleManager, Vector3.zero, "Player");
        bus.AddComponent<BusController>().Controls = controls;
        bus.AddComponent<Animator>();
        // A solid 3 by 3 by 8 box; the door and passenger view below have tags but no collider, so
        // they touch nothing.
        Box(bus, new Vector3(3, 3, 8), false);
        Make("Door", bus, new Vector3(1.6f, 0, 1), "busdoor");
        Make("PassengerView", bus, new Vector3(6, 3, 4), "cameravwpass");
        bus.SetActive(false);
        return bus;
    }

    /// <summary>The ten level prefabs, under an inactive holder so that tag look-ups miss them.</summary>
    static GameObject[] Levels()
    {
        GameObject holder = Make("Levels");
        // Inactive, so no level or tagged part of one is found by tag or awoken; a level copied by
        // Instantiate keeps its own active flag and has no parent, so the copy comes out active.
        holder.SetActive(false);
        return Enumerable.Range(1, 10).Select(i => Level(i, holder)).ToArray();
    }

    /// <summary>
    /// A level along the z axis: the bus's spawn, the pickup stop with three civilians beside it,
    /// the drop stop with its bus stop at the kerb, two cars with their targets, and the arrows.
    /// </summary>
    static GameObject Level(int number, GameObject holder)
    {
        GameObject level = Make("Level" + number, holder);
        Make("BusPosition", level, Vector3.zero, "busposition");
        // The bus's box is 3 by 8 and this stop is 4 by 6, so a bus at x 0 is in the trigger while
        // its z is strictly between 13 and 27, which is 7 either side of 20.
        Stop("PickupStop", level, 20, "busstopick");
        for (int i = 1; i <= 3; i++)
        {
            // Civilians stand at x 6 and z 18, 20 and 22; an x gap of 6 is more than the 1.8
            // half-width sum with the bus, so a bus at x 0 never touches them.
            GameObject civilian = Make("Civilian" + i, level, new Vector3(6, 0, 16 + 2 * i), "civilian");
            civilian.AddComponent<Animator>();
            Box(civilian, new Vector3(0.6f, 1.8f, 0.6f), false);
            // Both walking scripts are added disabled, so they get Awake but no Start until
            // something enables them.
            civilian.AddComponent<civilianWAlk>().enabled = false;
            civilian.AddComponent<civilianWalktoStop>().enabled = false;
        }
        Stop("DropStop", level, 60, "busstopdrop");
        Box(Make("BusStop", level, new Vector3(6, 0, 60), "busstop"), new Vector3(1, 2, 1), true);
        Car("Car1", "carOne", level, new Vector3(-6, 0, 10), new Vector3(-6, 0, 90));
        // Car1 starts at z 10 with its target at z 90 on x -6, and Car2 starts at z 90 with its
        // target at z 0 on x -10; either gap to x 0 is more than the 2.5 half-width sum, so
        // neither touches a bus at x 0.
        Car("Car2", "carTwo", level, new Vector3(-10, 0, 90), new Vector3(-10, 0, 0));
        return level;
    }

    static void Stop(string name, GameObject level, float z, string tag)
    {
        Box(Make(name, level, new Vector3(0, 0, z), tag), new Vector3(4, 3, 6), true);
        GameObject arrow = Make(name + "Arrow", level, new Vector3(0, 4, z));
        // The arrow sits 4 above its stop with no collider, and its Renderer makes look print
        // hidden when the renderer is disabled.
        arrow.AddComponent<Renderer>();
        arrow.AddComponent<ArrowSign>();
    }

    static void Car(string name, string tag, GameObject level, Vector3 from, Vector3 to)
    {
        GameObject car = Make(name, level, from, tag);
        Box(car, new Vector3(2, 1.5f, 4), false);
        // The target is made in the same level, so when the level is copied by Instantiate, the
        // copy's targetPos points at the copied target.
        car.AddComponent<TraficController>().targetPos = Make(name + "Target", level, to).transform;
    }

    static void Result()
    {
        LvlComp result = Make("LvlComp").AddComponent<LvlComp>();
        result.Comp_Levl = Make("Comp_Levl");
        result.Fail_Levl = Make("Fail_Levl");
        result.LevelSel = LevelSelect("LevelSel");
        // Hidden after building, so its LockedLevels gets no Awake until it is shown.
        result.LevelSel.SetActive(false);
        result.LoadingScreen = Make("LoadingScreen");
    }

    static void InSceneFlow()
    {
        UiController ui = Make("UiController").AddComponent<UiController>();
        ui.Levels = Levels();
        ui.Map = Make("Map");
        ui.VehicleManager = Make("VehicleManager");
        ui.Metro_Bus = Make("Metro_Bus", ui.VehicleManager, Vector3.zero, "Player");
        ui.Metro_Bus.SetActive(false);
        // Both buses are tagged Player and start inactive, so a Player search finds only the one
        // that is activated.
        ui.City_Bus = Make("City_Bus", ui.VehicleManager, Vector3.zero, "Player");
        ui.City_Bus.SetActive(false);
        ui.Main_Camera = Make("Main_Camera", null, new Vector3(0, 5, -10), "MainCamera");
        ui.Main_Camera.AddComponent<SmoothFollow>();
        ui.Sec_Camera = Make("Sec_Camera", null, new Vector3(0, 10, -20));
        ui.canvas = Make("canvas");
        ui.canvas.AddComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        ui.MainScreen = Make("MainScreen", ui.canvas);
        ui.MainMenu = Make("MainMenu", ui.canvas);
        ui.BusMenu = Make("BusMenu", ui.canvas);
        ui.SelectLEvel = Make("SelectLEvel", ui.canvas);
        ui.GameControls = Make("GameControls", ui.canvas);
        ui.LoadingScreen = Make("LoadingScreen", ui.canvas);
    }

    static GameObject Make(string name, GameObject parent = null, Vector3 position = default, string tag = null)
    {
        var gameObject = new GameObject(name);
        // The parent is set before the position, so the position is in world space: a child given
        // (1.6, 0, 1) under a bus at the origin gets that local position and then moves with the
        // bus.
        gameObject.transform.parent = parent?.transform;
        gameObject.transform.position = position;
        // A null tag keeps the default Untagged.
        gameObject.tag = tag ?? gameObject.tag;
        return gameObject;
    }

    static void Box(GameObject gameObject, Vector3 size, bool trigger)
    {
        Collider box = gameObject.AddComponent<Collider>();
        // The box is centred on its object, and two boxes touch when their centres are closer than
        // half their summed sizes on every axis.
        box.size = size;
        box.isTrigger = trigger;
    }
}
