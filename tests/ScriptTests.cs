/*
 * Checks the game scripts by building scenes with Level, advancing Engine.Run and asserting which
 * objects are active and where they sit. Start stores SelectLevel and builds the level, then runs
 * one frame so every behaviour's Start has run before the assertions. The joystick, intro and
 * sound tests set the statics they depend on before acting.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts share static state (PlayerPrefs, BIKEIndex, activewait, the audio pause), so all
// tests stay in this one class, whose tests xunit runs one at a time. Each builds its scene anew.
public class ScriptTests
{
	static Level Start(int selected)
	{
		PlayerPrefs.SetInt("SelectLevel", selected);
		// Thirteen slots, indices 0 to 12, so selecting 12 in the time-limit test stays inside
		// every array.
		var level = new Level(13);
		Engine.Run(0.02f);
		return level;
	}

	static GameObject[] Shown(GameObject[] objects) => objects.Where(o => o.activeSelf).ToArray();

	[Fact]
	public void LoadingMainLoadsTheMenuAfterThreeSeconds()
	{
		SceneManager.LoadScene("Loading");
		new GameObject("Loading").AddComponent<LoadingMain>();
		// Running 2.9 s and then 0.2 s brackets the three-second mark: the scene must still be
		// Loading before it and Menu after it.
		Engine.Run(2.9f);
		Assert.Equal("Loading", SceneManager.GetActiveScene().name);
		Engine.Run(0.2f);
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void StartShowsTheSelectedLevelThroughTheIntroCamera()
	{
		var level = Start(5);
		Assert.Equal(new[] { level.roots[5] }, Shown(level.roots));
		Assert.True(level.camera.activeSelf);
		Assert.False(level.player.activeSelf);
		Assert.Equal(level.playerPos[5].transform.position, level.player.transform.position);
		Assert.Equal(level.initCamPos[5].transform.position, level.camera.transform.position);
	}

	[Fact]
	public void EachLevelGetsItsTimeLimitAndAnIndexPastElevenKeepsTheLast()
	{
		// Each Start reloads the Level scene, while activationTime is static and is only read
		// here, never reset.
		foreach (var (selected, limit) in new[] { (0, 150f), (3, 170f), (9, 100f), (4, 200f), (12, 200f) })
		{
			Start(selected);
			Assert.Equal(limit, BombDisposeTimer.activationTime);
		}
	}

	[Fact]
	public void IntroGivesWayToThePlayerAfterDelayTime()
	{
		var level = Start(1);
		ActiveObjects.activewait = true;
		// Stopping 0.1 s before delayTime and then running 0.2 s more pins the switch to within
		// 0.1 s of delayTime.
		Engine.Run(level.intro.delayTime - 0.1f);
		Assert.True(level.camera.activeSelf);
		Assert.False(level.player.activeSelf || level.gamePlay.activeSelf);
		Engine.Run(0.2f);
		Assert.False(level.camera.activeSelf);
		Assert.True(level.player.activeSelf && level.gamePlay.activeSelf);
	}

	[Fact]
	public void ToggleMovesTheCameraToSlotTwoAndBack()
	{
		var level = Start(7);
		// With level 7 selected, the first Toggle moves the camera to initCamPos[2] at (20, 5, 0)
		// and the second moves it back to initCamPos[7] at (70, 5, 0).
		level.intro.gameObject.SendMessage("Toggle");
		Assert.Equal(level.initCamPos[2].transform.position, level.camera.transform.position);
		level.intro.gameObject.SendMessage("Toggle");
		Assert.Equal(level.initCamPos[7].transform.position, level.camera.transform.position);
	}

	[Fact]
	public void OnlyTheSelectedJoystickAndDogAreShown()
	{
		PlayerSelection_Script.BIKEIndex = 1;
		var level = Start(0);
		Assert.Equal(new[] { level.joysticks[1] }, Shown(level.joysticks));
		Assert.Equal(new[] { level.dogs[1] }, Shown(level.dogs));
		PlayerSelection_Script.BIKEIndex = 2;
		// The player is inactive after Start, as the intro test shows, so SetActive(true) sends
		// OnEnable again and the dogs are shown anew for BIKEIndex 2.
		level.player.SetActive(true);
		Assert.Equal(new[] { level.dogs[2] }, Shown(level.dogs));
	}

	[Fact]
	public void SoundButtonFlipsThePauseAndItsIcons()
	{
		var sound = Start(0).sound;
		var icons = new[] { sound.soundOn, sound.soundOff };
		// Reset first, because pause is static; both flips are then checked from a known false.
		AudioListener.pause = false;
		sound.SoundOnOff();
		Assert.True(AudioListener.pause);
		Assert.Equal(new[] { sound.soundOff }, Shown(icons));
		sound.SoundOnOff();
		Assert.False(AudioListener.pause);
		Assert.Equal(new[] { sound.soundOn }, Shown(icons));
	}

	[Fact]
	public void FloaterKeepsTheCrateNearTheWater()
	{
		var crate = Start(0).crate;
		// Ten seconds is about 500 frames of 0.02 s, and the crate, dropped from y 4, must end
		// within 0.1 of zero.
		Engine.Run(10);
		Assert.InRange(crate.transform.position.y, -0.1f, 0.1f);
	}
}
