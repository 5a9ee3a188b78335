using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty engine with the example's scenes registered.
public abstract class GameTest
{
    protected static UIGameController ui => UIGameController.Instance;
    protected static HelicopterController heli => HelicopterController.Instance;

    protected GameTest()
    {
        Engine.Reset();
        Scenes.Register();
        PickWater.WaterFillAmount = 0;
        PickWater.WaterFull = false;
        TouchControls.HeliLift = TouchControls.RotateHeli = 0;
        VirtualJoystick.InputDirection = Vector3.zero;
        Advertisement.isShowing = false;
    }

    // Loads a scene as the game does; the frame that loads it ends before any Start runs.
    protected static void Load(int index)
    {
        SceneManager.LoadSceneAsync(index, LoadSceneMode.Single);
        Engine.Frame();
    }

    // Environment with level 1 on top, the helicopter spawned and the controls shown.
    protected static void Play()
    {
        Load(Scenes.EnvironmentIndex);
        Engine.Run(0.1f);
        ui.HideInfo();
        Engine.Frame();
    }

    protected static GameObject Box(string name, string tag = "Untagged", GameObject parent = null)
    {
        var go = Scenes.Make(name, parent, tag: tag);
        go.AddComponent<BoxCollider>();
        return go;
    }
}
