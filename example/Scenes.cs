using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes the example plays, built as the Inspector would wire them: scene 0 (the main menu),
/// Environment and level 1, which LoadLevel adds on top of Environment.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Kept clear of the level indices: levels are registered under their own number, one for each
    /// of the 15 level buttons.
    /// </summary>
    public const int EnvironmentIndex = 20;

    public static void Register()
    {
        Engine.AddScene(0, "MainMenu", MainMenu);
        Engine.AddScene(EnvironmentIndex, "Environment", Environment);
        Engine.AddScene(1, "Level1", Level1);
    }

    public static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        // Every object gets a RectTransform so any of them can host an Image, whose rectTransform
        // casts the transform.
        var go = new GameObject(name, typeof(RectTransform)) { tag = tag };
        go.transform.SetParent(parent?.transform);
        // Behaviours on an inactive object, or under one, do not wake until it becomes active in
        // the hierarchy.
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() => Make(name, parent, active).AddComponent<T>();

    static GameObject[] Many(string name, int count, GameObject parent = null, bool active = true)
    {
        var objects = new GameObject[count];
        for (int i = 0; i < count; i++)
            objects[i] = Make(name + i, parent, active);
        return objects;
    }

    static void MainMenu()
    {
        var canvas = Make("Canvas");
        var menu = canvas.AddComponent<MainMenuManager>();
        menu.MainManuPanel = Make("MainManuPanel", canvas);
        menu.HeliSelectionPanel = Make("HeliSelectionPanel", canvas, false);
        menu.LevelSelectionPanel = Make("LevelSelectionPanel", canvas, false);
        menu.LoadingPanel = Make("LoadingPanel", canvas, false);

        var levels = menu.LevelSelectionPanel.AddComponent<LevelSelector>();
        levels.LoadingPanel = menu.LoadingPanel;
        levels.LevelGruops = Many("LevelGroup", 3, menu.LevelSelectionPanel);
        levels.levelButtons = new Button[15];
        for (int i = 0; i < 15; i++)
        {
            // i / 5 puts buttons 1–5 in group 0, 6–10 in group 1 and 11–15 in group 2. Find sees a
            // button only while the selection panel is active.
            levels.levelButtons[i] = Add<Button>("Level" + (i + 1), levels.LevelGruops[i / 5]);
            Add<Text>("Label", levels.levelButtons[i].gameObject).text = (i + 1).ToString();
        }
        levels.Left = Make("Left", menu.LevelSelectionPanel, false);
        levels.Right = Make("Right", menu.LevelSelectionPanel);

        var helis = menu.HeliSelectionPanel.AddComponent<HeliSelection>();
        helis.CashText = Add<Text>("Cash", menu.HeliSelectionPanel);
        helis.HeliCopters = Many("Heli", 5, menu.HeliSelectionPanel);
        helis.Incrementor = Make("Incrementor", menu.HeliSelectionPanel);
        helis.Decrementor = Make("Decrementor", menu.HeliSelectionPanel);
        helis.AcceptButton = Make("Accept", menu.HeliSelectionPanel);
        helis.LockButton = Make("Lock", menu.HeliSelectionPanel);
        helis.UnlockButtons = Many("Unlock", 4, menu.HeliSelectionPanel);
    }

    // One helicopter prefab: the controller with its body, rotor, ropes, crash effects and the
    // camera that follows it.
    static GameObject Helicopter(int index)
    {
        // As a prefab the helicopter is never active in the scene, so Find skips it and its
        // behaviours stay asleep; only its clones are live.
        var heli = Engine.Prefab(Make("Helicopter" + index, tag: "Player"));
        heli.AddComponent<Rigidbody>();
        heli.AddComponent<BoxCollider>();
        var controller = heli.AddComponent<HelicopterController>();
        var rotor = Add<HeliRotor>("Rotor", heli);
        rotor.speedangle = 20;
        rotor.smooth = 1;
        controller.Rop = Make("Rop", heli, false);
        controller.WaterRop = Make("WaterRop", heli, false);
        controller.HeavyLoadRop = Make("HeavyLoadRop", heli, false);
        heli.AddComponent<destroyHeli>();
        var explosion = heli.AddComponent<Explotion>();
        explosion.FireEffects = Make("FireEffects", heli, false);
        explosion.WaterEffects = Make("WaterEffects", heli, false, "WaterEffect");
        var camera = Add<CameraFallow>("MainCamera", heli);
        camera.gameObject.tag = "MainCamera";
        camera.gameObject.AddComponent<Camera>();
        // Instantiate remaps target to the clone's own transform.
        camera.target = heli.transform;
        camera.offset = new Vector3(0, 5, -10);
        return heli;
    }

    static void Environment()
    {
        var manager = Add<GameManger>("GameManager");
        // The array index matches the saved helicopter index: 2 spawns "Helicopter2(Clone)".
        manager.Helicpters = new GameObject[5];
        for (int i = 0; i < 5; i++)
            manager.Helicpters[i] = Helicopter(i);
        manager.InstanPosition = Make("InstanPosition").transform;
        manager.TextTotalWoodtoRemove = Add<Text>("WoodCount");

        var canvas = Make("Canvas");
        var ui = canvas.AddComponent<UIGameController>();
        ui.TotalCashText = Add<Text>("TotalCash", canvas);
        ui.EngineForceView = Add<Text>("EngineForce", canvas);
        ui.HeliForwardSpeed = Add<Text>("ForwardSpeed", canvas);
        ui.Minimap = Make("Minimap", canvas);
        ui.ControlPnl = Make("ControlPanel", canvas);
        ui.PausePanel = Make("PausePanel", canvas, false);
        ui.InfoPanel = Make("InfoPanel", canvas, false);
        ui.GameOverPanel = Make("GameOverPanel", canvas, false);
        ui.LevelCompletePanel = Make("LevelCompletePanel", canvas, false);
        ui.LoadingPanel = Make("LoadingPanel", canvas, false);

        ui.ControlPnl.AddComponent<TouchControls>();
        var stick = Make("Joystick", ui.ControlPnl);
        var background = stick.AddComponent<Image>().rectTransform;
        // Screen points are read relative to this position: a press at (200, 300) is (100, 200) on
        // the background.
        background.position = new Vector3(100, 100, 0);
        background.sizeDelta = new Vector2(200, 200);
        Add<Image>("Knob", stick);
        stick.AddComponent<VirtualJoystick>();
        Add<LoadLevel>("LevelLoader");
    }

    static void Level1()
    {
        var zone = Make("LandingZone");
        // The zone sits at y 0, the height the landing loop in Program descends to.
        zone.transform.position = new Vector3(-17.3f, 0, 10);
        zone.AddComponent<BoxCollider>().isTrigger = true;
        zone.AddComponent<LevelCollider>();
    }
}
