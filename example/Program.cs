// The start: plays the Unity player's part with the stand-in engine, building the scenes as the
// editor would, running frames and printing what each step shows.
// Usage: dotnet run --project example -- [LEVEL] [BIKE]
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Drives a loading scene and then a level scene through Engine.Run, printing which objects are
// active and where they sit after each step. It first runs the Loading scene for 3.1 seconds and
// prints the active scene's name. It then writes the optional level and bike indices from the
// command line into PlayerPrefs and BIKEIndex before building a Level, whose behaviours get Start
// on the first frame. Finally it toggles the intro camera twice, lets the intro delay pass with
// activewait set, flips the sound button twice and runs five seconds of physics on the crate.
SceneManager.LoadScene("Loading");
new GameObject("Loading").AddComponent<LoadingMain>();
// Frames advance in 0.02 s steps while the clock is below the end time, so 3.1 s is about 155
// frames and passes the three-second mark.
Engine.Run(3.1f);
Console.WriteLine($"Scene loaded after 3 s: {SceneManager.GetActiveScene().name}");

// What the menu leaves behind.
if (args.Length > 0) PlayerPrefs.SetInt("SelectLevel", int.Parse(args[0]));
// Both indices go through int.Parse, so a non-numeric argument throws FormatException before any
// level is built.
if (args.Length > 1) PlayerSelection_Script.BIKEIndex = int.Parse(args[1]);

// Twelve slots per list, so level indices 0 to 11 fall inside roots, playerPos and initCamPos.
var level = new Level(12);
// One frame is enough for every behaviour's Start, which Engine.Run calls before FixedUpdate on
// the first frame.
Engine.Run(0.02f);
Console.WriteLine($"Level shown: {Shown(level.roots)}; time limit: {BombDisposeTimer.activationTime}");
Console.WriteLine($"Player at {level.player.transform.position}, camera at {level.camera.transform.position}; " +
	$"joystick shown: {Shown(level.joysticks)}");
for (int i = 0; i < 2; i++)
{
	// SendMessage reaches Toggle even if it is private, because Engine.Call also looks up
	// non-public instance methods.
	level.intro.gameObject.SendMessage("Toggle");
	Console.WriteLine($"Toggle: camera at {level.camera.transform.position}");
}

ActiveObjects.activewait = true;
// The extra 0.1 s lets the frame at delayTime pass, because a waiting routine is resumed only once
// its due time is at or below the clock.
Engine.Run(level.intro.delayTime + 0.1f);
Console.WriteLine($"After the intro: camera {level.camera.activeSelf}, player {level.player.activeSelf}, " +
	$"gamePlay {level.gamePlay.activeSelf}; dog shown: {Shown(level.dogs)}");
for (int i = 0; i < 2; i++)
{
	level.sound.SoundOnOff();
	Console.WriteLine($"Sound button: paused {AudioListener.pause}; icon shown: {Shown(level.sound.soundOn, level.sound.soundOff)}");
}

Engine.Run(5);
// The crate starts at y 4 and takes gravity of -9.81 from the first frame.
Console.WriteLine($"Crate at height {level.crate.transform.position.y:F2}, water level {level.crate.GetComponent<Floater>().waterLevel}");

// Joins the names of the active objects with commas; an empty string means none is shown.
static string Shown(params GameObject[] objects) => string.Join(", ", objects.Where(o => o.activeSelf).Select(o => o.name));

/// <summary>The level scene as the editor saves it, with the inspector fields set.</summary>
public class Level
{
	public GameObject[] roots, playerPos, initCamPos, dogs, joysticks;
	public GameObject camera, gamePlay, player, crate;
	public ActiveObjects intro;
	public AudioController sound;

	/// <summary>
	/// Loading "Level" first clears the Loading scene's components, Start records and pending
	/// routines, and then every object below is created in the new scene.
	/// </summary>
	public Level(int levels)
	{
		SceneManager.LoadScene("Level");
		intro = new GameObject("ActiveObjects").AddComponent<ActiveObjects>();
		intro.delayTime = 2;
		// Slot i of each list sits at x = 10 * i, with roots at y 0, playerPos at y 1 and
		// initCamPos at y 5, so the slots can be told apart by position.
		intro.startScene = roots = Objects("Level", levels, 0);
		intro.playerPos = playerPos = Objects("PlayerPos", levels, 1);
		intro.initCamPos = initCamPos = Objects("InitCamPos", levels, 5);
		intro.initialCamera = camera = new GameObject("IntroCamera");
		intro.gamePlay = gamePlay = new GameObject("GamePlay");
		gamePlay.SetActive(false);
		// Wired while inactive, so its OnEnable sees the dogs, as when a scene loads.
		intro.player = player = new GameObject("Player");
		player.SetActive(false);
		// Three dogs, matching the three joysticks that BIKEIndex picks from.
		player.AddComponent<ActiveSelectedDog>().dogs = dogs = Objects("Dog", 3, 0);
		player.SetActive(true);
		new GameObject("JoystickPanel").AddComponent<Activate_JoyStick>().joysticks = joysticks = Objects("Joystick", 3, 0);
		sound = new GameObject("SoundButton").AddComponent<AudioController>();
		sound.soundOn = new GameObject("SoundOn");
		sound.soundOff = new GameObject("SoundOff");
		crate = new GameObject("Crate");
		crate.transform.position = new Vector3(0, 4, 0);
		crate.AddComponent<Rigidbody>();
		var floater = crate.AddComponent<Floater>();
		floater.floatHeight = 2;
		floater.bounceDamp = 0.5f;
	}

	/// <summary>
	/// For example, Objects("InitCamPos", 3, 5) makes InitCamPos0 at (0, 5, 0), InitCamPos1 at (10,
	/// 5, 0) and InitCamPos2 at (20, 5, 0).
	/// </summary>
	static GameObject[] Objects(string name, int count, float y) => Enumerable.Range(0, count).Select(i =>
	{
		var spot = new GameObject(name + i);
		spot.transform.position = new Vector3(10 * i, y, 0);
		return spot;
	}).ToArray();
}
