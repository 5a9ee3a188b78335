/*
 * Exercises each mission script by attaching it to the spawned helicopter or to boxes placed with
 * At. Trigger and collision messages are fired through Engine.Contact, and game time is run to
 * cross each script's delays. Pick builds a tagged box holding a minimap item with an icon. The
 * facts cover ladder rescues, putting out fires with the bucket, carrying cargo and tanks,
 * clearing a road, escorting a car, checkpoints and a time trial; several of them read the shared
 * ui singleton for GameOver and LevelComplete.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : GameTest
{
    /// <summary>
    /// Every placed object comes from Box, so it has a BoxCollider and can take part in contacts.
    /// </summary>
    static GameObject At(string name, float x, float y, float z, string tag = "Untagged")
    {
        var go = Box(name, tag);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    // A Pick object with its minimap item, as Ladder and Ladder1 expect it.
    static bl_MiniMapItem Pick(string tag)
    {
        var item = Scenes.Add<bl_MiniMapItem>("Item", Box("Person", tag));
        item.Icon = Scenes.Make("Icon");
        return item;
    }

    [Fact]
    public void ARescueHoldsTheHelicopterWhileThePersonClimbs()
    {
        Play();
        var ladder = heli.gameObject.AddComponent<Ladder>();
        ladder.HeliActionCam = Scenes.Make("ActionCam", active: false);
        // The person stands at (1, 0, 0), beside the ladder foot at the origin. The cabin point is
        // 3 up, and the walk-away point is 10 along z.
        ladder.Charater = At("Person", 1, 0, 0);
        ladder.Charater.AddComponent<Animator>();
        ladder.CharaterPosition = At("LadderFoot", 0, 0, 0).transform;
        ladder.HeliUpPositio = At("Cabin", 0, 3, 0);
        ladder.MoveAwayPos = At("Away", 0, 0, 10);
        var item = Pick("Pick");
        var camera = GameObject.FindGameObjectWithTag("MainCamera");

        // Touching the Pick box destroys the item's icon, hides the box, swaps the main camera for
        // the action camera and starts the Walk animation.
        Engine.Contact("OnTriggerEnter", heli.gameObject, item.transform.parent.gameObject);
        Assert.True(item.Icon == null);
        Assert.False(item.transform.parent.gameObject.activeSelf);
        Assert.True(ladder.HeliActionCam.activeSelf);
        Assert.False(camera.activeSelf);
        Assert.Equal("Walk", ladder.Charater.GetComponent<Animator>().lastTrigger);
        // Lift is held from here on, yet the helicopter stays on the ground while the person
        // climbs: Climb fires by 0.6 s, and the height is still 0 at 5.4 s.
        ui.ControlPnl.GetComponent<TouchControls>().playerLiftPointerDown();
        Engine.Run(0.6f);
        Assert.Equal("Climb", ladder.Charater.GetComponent<Animator>().lastTrigger);
        Engine.Run(4.8f);
        Assert.Equal(0, heli.transform.position.y);
        Assert.True(ladder.Charater.activeSelf);
        // Between 5.4 s and 5.7 s the person boards and vanishes and the cameras swap back. Half a
        // second later the held lift finally raises the helicopter above 1.
        Engine.Run(0.3f);
        Assert.False(ladder.Charater.activeSelf);
        Assert.True(camera.activeSelf);
        Assert.False(ladder.HeliActionCam.activeSelf);
        Engine.Run(0.5f);
        Assert.True(heli.transform.position.y > 1);

        // At a Drop box the person reappears with the Drop trigger within 1.1 s and then walks
        // toward the away point, passing z = 1 a second later.
        Engine.Contact("OnTriggerEnter", heli.gameObject, Box("Hospital", "Drop"));
        Engine.Run(1.1f);
        Assert.True(ladder.Charater.activeSelf);
        Assert.Equal("Drop", ladder.Charater.GetComponent<Animator>().lastTrigger);
        Engine.Run(1);
        Assert.True(ladder.Charater.transform.position.z > 1);
    }

    [Fact]
    public void TheSecondLadderAnswersPick2AndDropsAfterTwoSeconds()
    {
        Play();
        // Charater is never set here, yet it is read below, so Ladder1 has to find the
        // Character2-tagged person by itself.
        var ladder = heli.gameObject.AddComponent<Ladder1>();
        ladder.HeliActionCam = Scenes.Make("ActionCam", active: false);
        At("Person2", 0, 0, 0, "Character2").AddComponent<Animator>();
        ladder.CharaterPosition = At("LadderFoot", 0, 0, 0).transform;
        ladder.HeliUpPositio = At("Cabin", 0, 3, 0);
        ladder.MoveAwayPos = At("Away", 0, 0, 10);
        // A Pick box does not start Ladder1; only a Pick2 box turns on the action camera.
        Engine.Contact("OnTriggerEnter", heli.gameObject, Pick("Pick").transform.parent.gameObject);
        Assert.False(ladder.HeliActionCam.activeSelf);
        Engine.Contact("OnTriggerEnter", heli.gameObject, Pick("Pick2").transform.parent.gameObject);
        Assert.True(ladder.HeliActionCam.activeSelf);
        Engine.Run(5.2f);
        Assert.False(ladder.Charater.activeSelf);
        // The drop waits about two seconds: the person is still hidden at 1.5 s and back at 2.1 s.
        Engine.Contact("OnTriggerEnter", heli.gameObject, Box("Hospital", "Drop"));
        Engine.Run(1.5f);
        Assert.False(ladder.Charater.activeSelf);
        Engine.Run(0.6f);
        Assert.True(ladder.Charater.activeSelf);
    }

    /// <summary>
    /// Builds a fire level: a gauge tagged FillAmount, an inactive DropWater object with an
    /// inactive Splash child, the fire zone with its parts, and a bucket under the helicopter. It
    /// then runs 0.6 s so that their start-up has happened.
    /// </summary>
    RescueFire Fire(bool multiRescue)
    {
        Play();
        Scenes.Add<Image>("Gauge").gameObject.tag = "FillAmount";
        var water = Scenes.Make("DropWater", active: false, tag: "DropWater");
        Scenes.Make("Splash", water, false);
        var fire = Box("FireZone").AddComponent<RescueFire>();
        fire.RescueFireButton = Scenes.Make("DropButton");
        fire.LevelCollider = Scenes.Make("LandingZone2");
        fire.Fire = Scenes.Make("Fire");
        fire.MessageFillWater = Scenes.Make("FillWaterMessage", active: false);
        fire.multiRescue = multiRescue;
        Box("Bucket", parent: heli.gameObject).AddComponent<PickWater>();
        Engine.Run(0.6f);
        // Water is assigned only after that run, so this object is the one the drops use.
        fire.Water = water;
        return fire;
    }

    /// <summary>
    /// Dips the bucket into a Water-tagged lake for 1.1 s, then takes it out.
    /// </summary>
    void Fill()
    {
        var bucket = GameObject.Find("Bucket");
        Engine.Contact("OnTriggerEnter", bucket, At("Lake", 0, 0, 0, "Water"));
        Engine.Run(1.1f);
        Engine.Contact("OnTriggerExit", bucket, GameObject.Find("Lake"));
    }

    [Fact]
    public void DroppingWaterPutsTheFireOutAndOpensTheLandingZone()
    {
        var fire = Fire(false);
        // The drop button and the landing collider were made active; the start-up has hidden them.
        Assert.False(fire.RescueFireButton.activeSelf);
        Assert.False(fire.LevelCollider.activeSelf);
        Fill();
        Engine.Frame();
        // After a frame the gauge's fill equals PickWater.WaterFillAmount. Entering the fire zone
        // then shows the drop button.
        Assert.True(PickWater.WaterFull);
        Assert.Equal(PickWater.WaterFillAmount, GameObject.Find("Gauge").GetComponent<Image>().fillAmount);
        Engine.Contact("OnTriggerEnter", heli.gameObject, fire.gameObject);
        Assert.True(fire.RescueFireButton.activeSelf);
        // A drop turns the splash on. The fire burns until about 2 s and then goes out, with the
        // tank at or below 0, the landing collider open and the splash off again.
        fire.WaterDrop();
        Assert.True(fire.Water.transform.GetChild(0).gameObject.activeSelf);
        Engine.Run(1.9f);
        Assert.True(fire.Fire.activeSelf);
        Engine.Run(0.2f);
        Assert.False(fire.Fire.activeSelf);
        Assert.True(PickWater.WaterFillAmount <= 0);
        Assert.True(fire.LevelCollider.activeSelf);
        Assert.False(fire.Water.transform.GetChild(0).gameObject.activeSelf);
        // Leaving the zone hides the drop button.
        Engine.Contact("OnTriggerExit", heli.gameObject, fire.gameObject);
        Assert.False(fire.RescueFireButton.activeSelf);
    }

    [Fact]
    public void AnEmptyTankAsksForWaterAndThreeDropsOpenAMultiFireLevel()
    {
        var fire = Fire(true);
        // Dropping from the empty tank only shows the fill-water message for about 2 s and leaves
        // the fire burning.
        fire.WaterDrop();
        Assert.True(fire.MessageFillWater.activeSelf);
        Assert.True(fire.Fire.activeSelf);
        Engine.Run(2.1f);
        Assert.False(fire.MessageFillWater.activeSelf);
        // With multiRescue, the landing collider stays shut after the first and the second
        // fill-and-drop and opens only after the third.
        for (int drop = 1; drop <= 3; drop++)
        {
            Assert.False(fire.LevelCollider.activeSelf);
            Fill();
            fire.WaterDrop();
            Engine.Run(2.1f);
        }
        Assert.True(fire.LevelCollider.activeSelf);
    }

    [Fact]
    public void CargoIsHungUnderTheHelicopterAndDroppedInTheZone()
    {
        Play();
        // The crate hangs 2 below the origin as a trigger. The frame after the setup lets PickLoad
        // and DropLoad start.
        var load = At("Crate", 0, -2, 0, "PickLoad");
        load.GetComponent<BoxCollider>().isTrigger = true;
        heli.gameObject.AddComponent<PickLoad>();
        var zone = Box("DropZone").AddComponent<DropLoad>();
        zone.DropLoadButton = Scenes.Make("DropButton");
        zone.Load = load;
        Engine.Frame();
        // Picking up parents the crate to the helicopter, makes its collider solid and sets the
        // helicopter's constraints to FreezeRotation alone, so position stays free.
        Engine.Contact("OnTriggerEnter", heli.gameObject, load);
        Assert.Equal(heli.transform, load.transform.parent);
        Assert.False(load.GetComponent<BoxCollider>().isTrigger);
        Assert.Equal(RigidbodyConstraints.FreezeRotation, heli.GetComponent<Rigidbody>().constraints);
        // Lifting for a second carries the crate along, still 2 below the helicopter.
        ui.ControlPnl.GetComponent<TouchControls>().playerLiftPointerDown();
        Engine.Run(1);
        Assert.Equal(heli.transform.position.y - 2, load.transform.position.y, 3);

        Assert.False(zone.DropLoadButton.activeSelf);
        // The drop button shows only inside the zone. LoadDeop unparents the crate, leaves it with
        // a Rigidbody and hides the button again.
        Engine.Contact("OnTriggerEnter", heli.gameObject, zone.gameObject);
        Assert.True(zone.DropLoadButton.activeSelf);
        zone.LoadDeop();
        Assert.Null(load.transform.parent);
        Assert.NotNull(load.GetComponent<Rigidbody>());
        Assert.False(zone.DropLoadButton.activeSelf);
    }

    [Fact]
    public void EachTankDropOpensTheNextZoneAndTheLastOpensTheLandingZone()
    {
        Play();
        var pick = heli.gameObject.AddComponent<PickLoad>();
        var tank1 = Box("Tank1");
        var tank2 = Box("Tank2");
        // Builds a drop zone that shares both tanks, with its own button, message and landing
        // collider; last marks the final zone.
        DropLoad Zone(string name, bool last)
        {
            var zone = Box(name).AddComponent<DropLoad>();
            zone.DropLoadButton = Scenes.Make(name + "Button");
            zone.T1 = tank1;
            zone.T2 = tank2;
            zone.Message = Scenes.Make(name + "Message", active: false);
            zone.LevelCollider = Scenes.Make(name + "Landing", active: false);
            zone.last = last;
            return zone;
        }
        var first = Zone("Zone1", false);
        var second = Zone("Zone2", true);
        // Zone 2 starts inactive and is opened by zone 1's drop through Drop2.
        first.Drop2 = second.gameObject;
        second.gameObject.SetActive(false);
        Engine.Frame();

        Engine.Contact("OnTriggerEnter", heli.gameObject, tank1);
        Assert.Equal(heli.transform, tank1.transform.parent);
        // A drop in a zone that is not last frees the tank, shows the message and opens the next
        // zone but not the landing collider. 2.1 s later the zone and its message are off.
        first.LoadDeopMulti();
        Assert.Null(tank1.transform.parent);
        Assert.True(first.Message.activeSelf);
        Assert.True(second.gameObject.activeSelf);
        Assert.False(first.LevelCollider.activeSelf);
        Engine.Run(2.1f);
        Assert.False(first.gameObject.activeSelf);
        Assert.False(first.Message.activeSelf);

        Engine.Contact("OnTriggerEnter", heli.gameObject, tank2);
        // The last zone's drop frees the second tank, opens the landing collider and shows no
        // message.
        second.LoadDeopMulti();
        Assert.Null(tank2.transform.parent);
        Assert.True(second.LevelCollider.activeSelf);
        Assert.False(second.Message.activeSelf);
    }

    [Fact]
    public void ClearingTheRoadCountsEachPieceOnceAndCompletesTheLevel()
    {
        // The loading frame ends before any Start runs, so the manager's heavy-load rope and piece
        // count are set in time.
        Load(Scenes.EnvironmentIndex);
        var manager = GameObject.Find("GameManager").GetComponent<GameManger>();
        manager.IsHeavyLoadRopeOn = true;
        manager.TotalWoodtoRemove = 2;
        Engine.Run(0.1f);
        ui.HideInfo();
        var zone = Box("RoadBlock").AddComponent<TakeDownRope>();
        zone.HeavyLoadButton = Scenes.Make("HeavyLoadButton");
        Engine.Frame();
        Assert.False(zone.HeavyLoadButton.activeSelf);
        Engine.Contact("OnTriggerEnter", heli.gameObject, zone.gameObject);
        Assert.True(zone.HeavyLoadButton.activeSelf);

        // Before the helicopter's OnCollisionExit with a Road collider, TakedownHeavyload leaves
        // the rope off. After that exit, the same call turns the rope on.
        heli.IsHeavyLoadRopOn = false;
        manager.TakedownHeavyload();
        Assert.False(heli.IsHeavyLoadRopOn);
        var road = Box("Road", "Road");
        Engine.Contact("OnCollisionExit", heli.gameObject, road);
        manager.TakedownHeavyload();
        Assert.True(heli.IsHeavyLoadRopOn);

        // A piece counts once it has stayed off the road for about 2 s. The stone lands back on
        // the road at 1 s and is not counted, while the log is counted by 2.1 s.
        var log = Box("Log");
        log.AddComponent<WoodRemove>();
        var stone = Box("Stone");
        stone.AddComponent<WoodRemove>();
        Engine.Contact("OnCollisionExit", log, road);
        Engine.Contact("OnCollisionExit", stone, road);
        Engine.Run(1);
        Engine.Contact("OnCollisionEnter", stone, road);
        Engine.Run(1.1f);
        Assert.Equal("1/2", manager.TextTotalWoodtoRemove.text);
        // The log leaving again is not counted twice. The stone counts when it finally stays off,
        // which gives 2/2 and completes the level.
        Engine.Contact("OnCollisionExit", log, road);
        Engine.Run(2.1f);
        Assert.Equal("1/2", manager.TextTotalWoodtoRemove.text);
        Assert.False(ui.LevelComplete);
        Engine.Contact("OnCollisionExit", stone, road);
        Engine.Run(2.1f);
        Assert.Equal("2/2", manager.TextTotalWoodtoRemove.text);
        Assert.True(ui.LevelComplete);
    }

    [Fact]
    public void TheCarDrivesItsRouteAndLosingItEndsTheGame()
    {
        Play();
        // The route runs from the origin to T1 (10, 0, 0), T2 (10, 0, 10) and T3 (0, 0, 10). The
        // car stands still with its landing hidden at 1.9 s, moves off along x by 2.4 s, gains z
        // by 3.6 s and sits on T3 by 4.6 s.
        var car = At("Car", 0, 0, 0).AddComponent<AICar>();
        car.Taget1 = At("T1", 10, 0, 0);
        car.Taget2 = At("T2", 10, 0, 10);
        car.Taget3 = At("T3", 0, 0, 10);
        car.LevelCollider = Scenes.Make("CarLanding");
        car.speed = 0.5f;
        Engine.Run(1.9f);
        Assert.False(car.LevelCollider.activeSelf);
        Assert.Equal(Vector3.zero, car.transform.position);
        Engine.Run(0.5f);
        Assert.True(car.transform.position.x > 0);
        Engine.Run(1.2f);
        Assert.True(car.transform.position.z > 0);
        Engine.Run(1);
        Assert.Equal(0, Vector3.Distance(car.transform.position, car.Taget3.transform.position), 3);
        Assert.False(ui.GameOver);
        // Reaching an EndCar box opens the landing collider. Moving the helicopter to z = 260, 250
        // units from the car at T3, ends the game on the next frame.
        Engine.Contact("OnTriggerEnter", car.gameObject, Box("Finish", "EndCar"));
        Assert.True(car.LevelCollider.activeSelf);
        heli.transform.position = new Vector3(0, 0, 260);
        Engine.Frame();
        Assert.True(ui.GameOver);
    }

    [Fact]
    public void CheckpointsLeadFromOneToTheNext()
    {
        Play();
        // Only checkpoint 0 starts active. Passing each checkpoint hides it and opens the next
        // one. The Bot checkpoint also hides the icon of the minimap item under it, and the last
        // one stays active when passed.
        var checkpoints = new Checkpoint[3];
        for (int i = 0; i < 3; i++)
            checkpoints[i] = Box("Checkpoint" + i).AddComponent<Checkpoint>();
        checkpoints[1].Bot = true;
        var item = Pick("Untagged");
        item.transform.SetParent(checkpoints[1].transform);
        checkpoints[2].IsLast = true;
        Scenes.Add<CheckpointManager>("Checkpoints").Checkpoints = checkpoints;
        Engine.Frame();
        Assert.True(checkpoints[0].gameObject.activeSelf);
        Assert.False(checkpoints[1].gameObject.activeSelf);
        Assert.False(checkpoints[2].gameObject.activeSelf);

        Engine.Contact("OnTriggerEnter", heli.gameObject, checkpoints[0].gameObject);
        Assert.False(checkpoints[0].gameObject.activeSelf);
        Assert.True(checkpoints[1].gameObject.activeSelf);
        Engine.Contact("OnTriggerEnter", heli.gameObject, checkpoints[1].gameObject);
        Assert.False(item.Icon.activeSelf);
        Assert.True(checkpoints[2].gameObject.activeSelf);
        Engine.Contact("OnTriggerEnter", heli.gameObject, checkpoints[2].gameObject);
        Assert.True(checkpoints[2].gameObject.activeSelf);
    }

    [Fact]
    public void TheTimeTrialCountsDownAndEndsTheGameOnce()
    {
        Play();
        var trial = Scenes.Add<TimeTrial>("Trial");
        trial.TimeText = Scenes.Add<Text>("Clock");
        // Before MakeStartEnabled the clock reads 0. With waite = 62 and 1.5 s run it reads 1:0,
        // which fits 60 seconds left shown as minutes and seconds without padding.
        trial.waite = 62;
        Engine.Run(1);
        Assert.Equal("0", trial.TimeText.text);
        trial.MakeStartEnabled();
        Engine.Run(1.5f);
        Assert.Equal("1:0", trial.TimeText.text);
        Assert.False(ui.GameOver);
        // The game ends once the time runs out. Clearing GameOver afterward shows that the trial
        // does not set it a second time.
        Engine.Run(60);
        Assert.True(ui.GameOver);
        ui.GameOver = false;
        Engine.Run(1);
        Assert.False(ui.GameOver);
    }
}
