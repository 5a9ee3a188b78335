/*
 * Flies a whole level in the Environment scene through the same handlers the touch UI calls,
 * stepping the engine by frames or seconds and reading the helicopter, camera and UI singletons
 * afterward. Controls looks up the TouchControls on the current UI's control panel on each use,
 * since ui follows whichever UIGameController the latest load made. Each fact covers one stage:
 * spawning, flying and camera swipes, the pause and scene buttons, finishing by landing, the two
 * crash outcomes and the tutorial hints.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using Xunit;

public class FlightTests : GameTest
{
    static TouchControls Controls => ui.ControlPnl.GetComponent<TouchControls>();

    [Fact]
    public void StartingALevelSpawnsTheSavedHelicopterWithTheLevelsRope()
    {
        // These are saved choices that the spawn reads: helicopter 2, plus a fire-effect flag left
        // at 1, which the load is expected to clear back to 0.
        PlayerPrefs.SetInt("AtiveHeliIndex", 2);
        PlayerPrefs.SetInt("FireEffect", 1);
        Load(Scenes.EnvironmentIndex);
        var manager = GameObject.Find("GameManager").GetComponent<GameManger>();
        // These manager fields are set after Load but before the next frame, where Start first
        // runs, so the spawn uses this position and these ropes.
        manager.InstanPosition.position = new Vector3(3, 1, 4);
        manager.isWaterRop = true;
        manager.IsHeavyLoadRopeOn = true;
        manager.TotalWoodtoRemove = 3;
        Engine.Frame();
        Engine.Frame();

        Assert.Equal(0, PlayerPrefs.GetInt("FireEffect"));
        Assert.Equal("Helicopter2(Clone)", heli.gameObject.name);
        Assert.Equal(0, Vector3.Distance(new Vector3(3, 1, 4), heli.transform.position), 3);
        Assert.True(heli.WaterRop.activeSelf);
        Assert.True(heli.HeavyLoadRop.activeSelf);
        Assert.False(heli.Rop.activeSelf);
        // The counter reads removed over total, here 0 of 3. The info panel covers the level until
        // HideInfo swaps it for the minimap and the controls.
        Assert.Equal("0/3", manager.TextTotalWoodtoRemove.text);
        Assert.True(ui.InfoPanel.activeSelf);
        Assert.False(ui.Minimap.activeSelf);
        Assert.False(ui.ControlPnl.activeSelf);
        ui.HideInfo();
        Assert.False(ui.InfoPanel.activeSelf);
        Assert.True(ui.Minimap.activeSelf);
        Assert.True(ui.ControlPnl.activeSelf);
    }

    [Fact]
    public void FlyingLiftsTurnsMovesAndIsFollowed()
    {
        Play();
        var rotor = heli.GetComponentInChildren<HeliRotor>().transform;
        var camera = heli.GetComponentInChildren<CameraFallow>();
        // Holding lift for 2 s builds EngineForce past 20, shows it rounded in EngineForceView and
        // climbs above 5 units.
        Controls.playerLiftPointerDown();
        Engine.Run(2);
        Assert.True(heli.EngineForce > 20);
        Assert.Equal(Mathf.RoundToInt(heli.EngineForce).ToString(), ui.EngineForceView.text);
        float top = heli.transform.position.y;
        Assert.True(top > 5);
        // Releasing lift leaves the helicopter hovering: a second later its height still matches
        // top to three decimals.
        Controls.playerLiftPointerUp();
        Engine.Run(1);
        Assert.Equal(top, heli.transform.position.y, 3);
        // Landing for half a second drops it by more than a unit and pulls EngineForce back under
        // 40; playerRightUIPointerUp then lets go of that button.
        Controls.playerLandPointerDown();
        Engine.Run(0.5f);
        Assert.True(heli.transform.position.y < top - 1);
        Assert.True(heli.EngineForce < 40);
        Controls.playerRightUIPointerUp();

        // Turning left for 1.5 s ends with the forward vector along -x, to two decimals.
        Controls.PlayerRotateLeft();
        Engine.Run(1.5f);
        Controls.PlayerReleaseRoate();
        Vector3 heading = heli.transform.rotation * Vector3.forward;
        Assert.Equal(-1, heading.x, 2);

        var stick = ui.ControlPnl.GetComponentInChildren<VirtualJoystick>();
        // A press at (500, 500) gives an InputDirection of length 1 with equal x and z, that is, a
        // diagonal.
        stick.OnPointerDown(new PointerEventData { position = new Vector2(500, 500) });
        Assert.Equal(1, VirtualJoystick.InputDirection.magnitude, 3);
        Assert.Equal(VirtualJoystick.InputDirection.x, VirtualJoystick.InputDirection.z, 3);
        // Dragging to (200, 300) and flying for a second moves the helicopter 10 units along -x
        // and none along z, and HeliForwardSpeed shows 10.
        stick.OnDrag(new PointerEventData { position = new Vector2(200, 300) });
        Vector3 before = heli.transform.position;
        Engine.Run(1);
        Assert.Equal(-10, heli.transform.position.x - before.x, 1);
        Assert.Equal(0, heli.transform.position.z - before.z, 1);
        Assert.Equal("10", ui.HeliForwardSpeed.text);
        // Letting go zeroes the direction and recentres the knob. By then the rotor has turned and
        // the camera has kept within a unit of the helicopter plus its offset.
        stick.OnPointerUp(new PointerEventData());
        Assert.Equal(0, VirtualJoystick.InputDirection.magnitude);
        Assert.Equal(0, stick.jsImg.rectTransform.anchoredPosition.x);
        Assert.NotEqual(0, rotor.localRotation.y);
        Assert.True(Vector3.Distance(camera.transform.position, heli.transform.position + camera.offset) < 1);

        // Input reports a press or a release only during the frame after it is set, so each press
        // and each release gets its own frame, and the pointer is moved before the release.
        Input.mousePosition = new Vector3(500, 0, 0);
        Input.SetMouseButton(0, true);
        Engine.Frame();
        Input.mousePosition = new Vector3(350, 0, 0);
        Input.SetMouseButton(0, false);
        Engine.Frame();
        // A 150-unit swipe to the left leaves the camera offset at z = -10. The next swipe, 300
        // units to the right from 350 to 650, sets the offset x to -5.
        Assert.Equal(-10, camera.offset.z, 3);
        Input.SetMouseButton(0, true);
        Engine.Frame();
        Input.mousePosition = new Vector3(650, 0, 0);
        Input.SetMouseButton(0, false);
        Engine.Frame();
        Assert.Equal(-5, camera.offset.x, 3);
    }

    [Fact]
    public void PauseResumeHomeNextAndRestart()
    {
        // Pausing is expected to show a Unity ad, so a manager with an ad ID is added before play.
        Scenes.Add<AdsManager>("Ads").unityAdID = "1";
        Play();
        // Pause slows time to 0.001 instead of stopping it. Resume puts it back to 1 and brings
        // back the minimap.
        ui.Paused();
        Assert.Equal(0.001f, Time.timeScale);
        Assert.True(ui.PausePanel.activeSelf);
        Assert.True(Advertisement.isShowing);
        ui.Resume();
        Assert.Equal(1, Time.timeScale);
        Assert.False(ui.PausePanel.activeSelf);
        Assert.True(ui.Minimap.activeSelf);

        // Scene 2 is registered as a one-object level so that Next has somewhere to go; its
        // Level2Zone shows that the level really loaded.
        Engine.AddScene(2, "Level2", () => Scenes.Make("Level2Zone"));
        var first = ui;
        // Next shows the loading panel on the current UI and saves LevelIndex 2. After the load a
        // new UIGameController has taken over, so ui no longer equals first.
        ui.Next();
        Assert.True(first.LoadingPanel.activeSelf);
        Engine.Run(0.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelIndex"));
        Assert.NotEqual(first, ui);
        Assert.NotNull(GameObject.Find("Level2Zone"));
        var second = ui;
        // RestartGame reloads the Environment scene with a fresh UI. Home then returns to scene 0
        // and its main menu.
        ui.RestartGame();
        Engine.Run(0.1f);
        Assert.NotEqual(second, ui);
        Assert.Equal(Scenes.EnvironmentIndex, Application.loadedLevel);
        ui.Home();
        Engine.Run(0.1f);
        Assert.Equal(0, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("MainManuPanel"));
    }

    [Fact]
    public void LandingInTheZoneCompletesTheLevel()
    {
        Play();
        // Touching the LandingZone starts a delay of about 2 s. At 1.9 s LevelComplete is already
        // set but the panel is still hidden. By 2.1 s the panel is up, 200 coins are paid and
        // LevelLocation1 rises to 2, which opens the next level.
        Engine.Contact("OnTriggerEnter", heli.gameObject, GameObject.Find("LandingZone"));
        Engine.Run(1.9f);
        Assert.True(ui.LevelComplete);
        Assert.False(ui.LevelCompletePanel.activeSelf);
        Engine.Run(0.2f);
        Assert.True(ui.LevelCompletePanel.activeSelf);
        Assert.Equal(200, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("200", ui.TotalCashText.text);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelLocation1"));

        // Replaying level 1 pays again but unlocks nothing more.
        Play();
        Engine.Contact("OnTriggerEnter", heli.gameObject, GameObject.Find("LandingZone"));
        Engine.Run(2.1f);
        Assert.Equal(400, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelLocation1"));
    }

    [Fact]
    public void AFastTerrainHitEndsTheGame()
    {
        Scenes.Add<AdsManager>("Ads").unityAdID = "1";
        Play();
        // Full forward input for one frame gives the helicopter speed, so the Terrain contact
        // counts as a fast hit. FireEffect is saved as 1 at once, and the game ends on the next
        // frame.
        VirtualJoystick.InputDirection = new Vector3(0, 0, 1);
        Engine.Frame();
        Engine.Contact("OnTriggerEnter", heli.gameObject, Box("Hill", "Terrain"));
        Assert.Equal(1, PlayerPrefs.GetInt("FireEffect"));
        Engine.Frame();
        Assert.True(ui.GameOver);
        Assert.True(heli.GetComponent<Explotion>().FireEffects.activeSelf);
        // The wreck stays put for the 2.1 s before the game-over panel, which also brings an ad
        // and hides the minimap.
        Vector3 wreck = heli.transform.position;
        Engine.Run(2.1f);
        Assert.Equal(wreck, heli.transform.position);
        Assert.True(ui.GameOverPanel.activeSelf);
        Assert.True(Advertisement.isShowing);
        Assert.False(ui.Minimap.activeSelf);
    }

    [Fact]
    public void ASlowTouchdownSurvivesAndWaterSinks()
    {
        Play();
        // With no input, the same Terrain contact is a slow touchdown and leaves the helicopter
        // intact. Water ends the game even at this low speed, with water effects instead of fire.
        Engine.Contact("OnTriggerEnter", heli.gameObject, Box("Hill", "Terrain"));
        Engine.Frame();
        Assert.False(heli.IsHeliDestroyed);
        Assert.False(ui.GameOver);

        Engine.Contact("OnTriggerEnter", heli.gameObject, Box("Lake", "Water"));
        Engine.Frame();
        Assert.True(ui.GameOver);
        var effects = heli.GetComponent<Explotion>().WaterEffects;
        Assert.True(effects.activeSelf);
        Engine.Run(2.1f);
        Assert.True(ui.GameOverPanel.activeSelf);
    }

    [Fact]
    public void TutorialShowsItsHintsAndSwitchesOff()
    {
        Play();
        // The three hints are built inactive and wired by hand; LiftingShow and MovingShow each
        // turn their own panel on.
        var hints = Box("Tutorial").AddComponent<toturial>();
        hints.LeftingInfoPanel = Scenes.Make("LiftHint", active: false);
        hints.MovingInfoPanel = Scenes.Make("MoveHint", active: false);
        hints.LandingInfoPanel = Scenes.Make("LandHint", active: false);
        hints.joyStick = true;
        hints.LiftingShow();
        Assert.True(hints.LeftingInfoPanel.activeSelf);
        hints.MovingShow();
        Assert.True(hints.MovingInfoPanel.activeSelf);
        // After the moving hint is hidden and 2.1 s pass, holding lift brings it back within 1.1
        // s. It goes away within 2 s more and stays away for another second.
        hints.MovingInfoPanel.SetActive(false);
        Engine.Run(2.1f);

        Controls.playerLiftPointerDown();
        Engine.Run(1.1f);
        Assert.True(hints.MovingInfoPanel.activeSelf);
        Engine.Run(2);
        Assert.False(hints.MovingInfoPanel.activeSelf);
        Engine.Run(1);
        Assert.False(hints.MovingInfoPanel.activeSelf);

        // Flying into the tutorial object shows the landing hint. 3.1 s later both the hint and
        // the tutorial object itself are off.
        Engine.Contact("OnTriggerEnter", heli.gameObject, hints.gameObject);
        Assert.True(hints.LandingInfoPanel.activeSelf);
        Engine.Run(3.1f);
        Assert.False(hints.LandingInfoPanel.activeSelf);
        Assert.False(hints.gameObject.activeSelf);
    }
}
