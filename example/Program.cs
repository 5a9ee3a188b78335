using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

// Plays Unity's part for one level: the main menu, level 1 chosen, a short flight and the landing.
Scenes.Register();
SceneManager.LoadSceneAsync(0, LoadSceneMode.Single);
Engine.Frame();
Engine.Frame();
var menu = GameObject.Find("Canvas").GetComponent<MainMenuManager>();
Console.WriteLine($"Main menu shown: {menu.MainManuPanel.activeSelf}, time scale {Time.timeScale}");

menu.LevelSelection();
Engine.Frame();
Console.WriteLine($"Level selection shown: {menu.LevelSelectionPanel.activeSelf}, level 2 open: {GameObject.Find("Level2").GetComponent<UnityEngine.UI.Button>().interactable}");
GameObject.Find("LevelSelectionPanel").GetComponent<LevelSelector>().LoadLevel(1);
// Loading runs over frames; 0.1 s is enough for the level to be up, as in the tests.
Engine.Run(0.1f);
var ui = UIGameController.Instance;
var heli = HelicopterController.Instance;
var zone = GameObject.Find("LandingZone");
Console.WriteLine($"Loaded scene {Application.loadedLevel} with level {PlayerPrefs.GetInt("LevelIndex")} on top; info panel shown: {ui.InfoPanel.activeSelf}");

void Report(string step) => Console.WriteLine($"{step}: helicopter at {heli.transform.position} heading {heli.transform.rotation * Vector3.forward}, EngineForce {ui.EngineForceView.text}, forward speed {ui.HeliForwardSpeed.text}");

ui.HideInfo();
Engine.Frame();
Console.WriteLine($"Info hidden; minimap shown: {ui.Minimap.activeSelf}, controls shown: {ui.ControlPnl.activeSelf}");
var controls = ui.ControlPnl.GetComponent<TouchControls>();
controls.playerLiftPointerDown();
// The helicopter is told it has left the zone's collider before it lifts off.
Engine.Contact("OnCollisionExit", heli.gameObject, zone);
Engine.Run(2);
controls.playerLiftPointerUp();
Report("Lifted for 2 s");

controls.PlayerRotateLeft();
Engine.Run(1);
controls.PlayerReleaseRoate();
Report("Turned left for 1 s");

var stick = GameObject.Find("Joystick").GetComponent<VirtualJoystick>();
stick.OnPointerDown(new PointerEventData { position = new Vector2(200, 300) });
Engine.Run(2);
stick.OnPointerUp(new PointerEventData());
Engine.Frame();
Report("Stick forward for 2 s");

controls.playerLandPointerDown();
// Descends one frame at a time until the helicopter is no higher than the zone (y 0); the loop
// only ends if landing brings it down.
while (heli.transform.position.y > zone.transform.position.y)
    Engine.Frame();
controls.playerRightUIPointerUp();
Engine.Contact("OnCollisionEnter", heli.gameObject, zone);
Report("Landed");
Console.WriteLine($"Distance to the landing zone: {Vector3.Distance(heli.transform.position, zone.transform.position):F1}");
Engine.Contact("OnTriggerEnter", heli.gameObject, zone);
// The complete panel appears 2 s after the trigger, so 2.1 s is enough to show it.
Engine.Run(2.1f);
Console.WriteLine($"Level complete panel shown: {ui.LevelCompletePanel.activeSelf}, coins {PlayerPrefs.GetInt("Coins")}, LevelLocation1 {PlayerPrefs.GetInt("LevelLocation1")}");
