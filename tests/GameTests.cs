/*
 * The tests drive the example through Program.Run command lines on scenes made by Scenes.Build,
 * then check object state, console output and saved prefs. Host, Input, Time and PlayerPrefs are
 * static and outlive each test, so the constructor resets the parts the tests depend on. Load runs
 * one frame after loading so every Start has run before the test acts. Printed captures the output
 * of a run of commands, and Finish fakes a cleared level so the end panel can be tested.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test loads a scene of the example as the program does and fingers its buttons.
public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before each one.
	/// </summary>
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		Communicator.instance = null;
		Time.timeScale = 1;
		Host.quit = false;
		Host.buildScene = Scenes.Build;
	}

	static void Load(int scene)
	{
		Host.LoadLevel(scene);
		// After this frame every script in the scene has started.
		Run("frames 1");
	}

	static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Program.Run(line);
	}

	static GameObject Find(string name) => Program.Find(name);
	static T Get<T>(string name) => Find(name).GetComponent<T>();
	static CarControllerV1_8 Car => Get<CarControllerV1_8>("Player");
	static int Bullets => Host.objects.Count(o => o.tag == "Bullet");
	/// <summary>
	/// Single throws unless exactly one camera is active.
	/// </summary>
	static string ActiveCamera => new[] { "Camera0", "Camera1", "Camera2" }.Single(c => Find(c).activeSelf);

	static string Printed(params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			Run(lines);
		}
		finally
		{
			// The original writer is restored even when a command throws, so later tests still
			// print to the console.
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	// Sets the kill count to the level's bandits, as killing them all does, and lets the level end.
	static void Finish(int level)
	{
		Load(level);
		// The kill count is set to the number of bandits directly, without any shooting; two
		// frames then let the level's scripts react.
		Communicator.GetInstance().numberOfRebelsDestroyed = level;
		Run("frames 2");
	}

	[Fact]
	public void PlayShowsLevelSelectAndBackReturns()
	{
		Load(0);
		Run("tap Play");
		Assert.True(Find("Levels").activeSelf && Find("Back").activeSelf);
		Assert.False(Find("Play").activeSelf || Find("MainMenuGUI").activeSelf);
		Run("tap Back");
		Assert.True(Find("Play").activeSelf && Find("MainMenuGUI").activeSelf);
		Assert.False(Find("Levels").activeSelf || Find("Back").activeSelf);
	}

	[Fact]
	public void MenuOpensStoreMoreGamesStartupAdsAndQuits()
	{
		// Host.LoadLevel is called here instead of Load so that output from the first frame, when
		// the scripts start, is captured.
		Host.LoadLevel(0);
		string started = Printed("frames 1");
		Assert.Contains("ad: CacheChartboostStartupAd", started);
		Assert.Contains("ad: ShowAdsMainMenu", started);
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.offroadgame", Printed("tap Rate"));
		Assert.Contains("ad: Show_More_Apps", Printed("tap MoreGames"));
		Assert.Contains("quit", Printed("key escape"));
		Assert.True(Host.quit);
	}

	[Fact]
	public void EscapeInLevelLeavesForMenuWithoutStartupAdsAndCountStartsOver()
	{
		Load(2);
		Communicator.GetInstance().numberOfRebelsDestroyed = 1;
		// The escape press leaves a level load pending, and it takes effect at the end of a frame.
		string printed = Printed("key escape", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, Communicator.GetInstance().numberOfRebelsDestroyed);
		Assert.DoesNotContain("ad: CacheChartboostStartupAd", printed);
		Assert.DoesNotContain("ad: ShowAdsMainMenu", printed);
	}

	[Fact]
	public void LevelSelectUnlocksCompletedLevelsAndLoadsThem()
	{
		PlayerPrefs.SetInt("levelCompleted", 3);
		Load(0);
		Run("tap Play", "frames 1");
		for (int i = 0; i < 10; i++)
			Assert.Equal(i < 3, Get<GUITexture>(i.ToString()).color == Color.green);
		Assert.DoesNotContain("scene", Printed("tap 3"));
		Run("tap 2");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void RaceDrivesGearBacksUpAndBrakeHolds()
	{
		Load(1);
		// The extra frame after up lets the Ended touch be seen, so Race is no longer held.
		Run("down Race", "frames 10", "up", "frames 1");
		float forward = Find("Player").transform.position.z;
		Assert.True(forward > 5);
		Run("tap Gear", "down Race", "frames 10", "up", "frames 1");
		Assert.True(Find("Player").transform.position.z < forward - 5);
		Assert.Equal("Reverse", Get<GUITexture>("Gear").texture.name);
		Run("down Brake", "frames 2");
		Assert.True(Car.andHandBrake);
		Run("up", "frames 2");
		Assert.False(Car.andHandBrake);
	}

	[Fact]
	public void SteeringModesWheelArrowsTiltAndSavedMode()
	{
		Load(1);
		// Starting 73 pixels above the wheel's centre (387.6, 117) and moving to its right is a
		// quarter turn clockwise, about 90 degrees, which the assertion scales by 0.0028.
		Run("down 388 190", "frames 1", "move 460 117", "frames 2");
		Assert.Equal(90 * 0.0028f, Car.steerInput, 2);
		Run("up", "frames 2");
		Assert.Equal(0, Car.steerInput);

		Run("tap Pause", "tap ButtonMode", "tap Resume", "down RightArrow", "frames 10", "up");
		Assert.InRange(Car.steerInput, 0.6f, 0.7f);

		Run("tap Pause", "tap AccelerometerMode", "tap Resume", "tilt 0.5", "frames 60", "tilt 0");
		Assert.Equal(0.8f, Car.steerInput, 2);
		Load(1);
		// The mode last chosen, accelerometer (2), survives a fresh load of the scene, and the
		// wheel and the arrows stay hidden.
		Assert.Equal(2, Get<VehicleControlsHUD>("SceneManager").handlingMode);
		Assert.False(Find("Steering").activeSelf || Find("LeftArrow").activeSelf);
	}

	[Fact]
	public void GunButtonAndNKeyFire()
	{
		Load(1);
		Run("down Gun", "frames 3", "up", "frames 5");
		int fired = Bullets;
		Assert.True(fired > 0);
		Run("key n");
		// Earlier bullets live for 3 s (90 frames) and are all still counted, and the 5 frames
		// (1/6 s) since then are more than the 0.1 s fire interval, so the key's shot is not held
		// back.
		Assert.Equal(fired + 1, Bullets);
	}

	[Fact]
	public void BulletsDamageBanditUntilItExplodesAndIsCounted()
	{
		Load(2);
		Run("key n", "frames 20");
		// A single bullet takes 10 from the SUV's health and from its bar.
		Assert.Equal(90, Get<TakeDamage>("SUV").health);
		Assert.Equal(90, Get<EnergyBar>("HealthBar").valueCurrent);
		Run("down Gun", "frames 60", "up", "frames 1");
		Assert.False(Get<CarControllerV1_8>("SUV").enabled);
		Assert.NotNull(Find("Explosion(Clone)"));
		// The bandit is removed some time after it explodes, so the wait has to be long.
		Run("frames 90");
		Assert.Null(Find("Bandit 1"));
		Assert.Null(Find("Temp 1"));
		// Level 2 has two bandits, so one kill reads 1/2 and the level does not end.
		Assert.Equal("Bandits Destroyed 1/2", Get<GUIText>("BanditsText").text);
		Assert.False(Find("GameEnd").activeSelf);
	}

	[Fact]
	public void LastBanditEndsLevelAndUnlocksNext()
	{
		Load(1);
		string printed = Printed("down Gun", "frames 60", "up", "frames 120");
		Assert.Equal(2, PlayerPrefs.GetInt("levelCompleted"));
		// The completed level is also written to the prefs file, not only kept in memory.
		Assert.Contains("levelCompleted=2", File.ReadAllText(PlayerPrefs.path));
		Assert.Equal("Level 1 Complete", Get<GUIText>("LevelComplete").text);
		Assert.False(Find("HUD").activeSelf);
		Assert.Contains("ad: ShowAdsLevelComplete", printed);
	}

	[Fact]
	public void EndPanelRestartsMenuAndNextLevel()
	{
		Finish(1);
		Run("tap Restart", "frames 1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("Bandits Destroyed 0/1", Get<GUIText>("BanditsText").text);
		Finish(1);
		Run("tap Menu");
		Assert.Equal(0, Application.loadedLevel);
		Finish(1);
		Run("tap NextLevel");
		Assert.Equal(2, Application.loadedLevel);
		Finish(10);
		Run("tap NextLevel");
		// Next level from level 10 goes back to level 1.
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void PauseStopsTimeResumeAndMainMenuRunIt()
	{
		Load(1);
		Run("tap Pause");
		// With the time scale at 0, frames still run, but scaled time does not advance.
		Assert.Equal(0, Time.timeScale);
		Assert.False(Find("HUD").activeSelf);
		Assert.True(Find("PauseMenu").activeSelf);
		Run("tap Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Find("HUD").activeSelf);
		Assert.False(Find("PauseMenu").activeSelf);
		Run("tap Pause", "tap MainMenu");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Load(1);
		Run("tap Pause", "key escape");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CameraChangeCyclesAndIsSaved()
	{
		Load(1);
		Assert.Equal("Camera0", ActiveCamera);
		Run("tap CameraChange");
		Assert.Equal("Camera1", ActiveCamera);
		Run("tap CameraChange");
		Assert.Equal("Camera2", ActiveCamera);
		Run("tap CameraChange");
		Assert.Equal("Camera0", ActiveCamera);
		// The fourth tap leaves Camera1 showing, and the reload checks that this choice was saved.
		Run("tap CameraChange");
		Load(1);
		Assert.Equal("Camera1", ActiveCamera);
	}

	[Fact]
	public void FlipLiftsAndRightsThePlayer()
	{
		Load(1);
		Transform player = Find("Player").transform;
		player.eulerAngles = new Vector3(0, 90, 180);
		Run("tap Flip");
		Assert.Equal(new Vector3(0, 5, 0), player.position);
		Assert.Equal(new Vector3(0, 0, 0), player.eulerAngles);
	}

	[Fact]
	public void BanditRoamsTowardTheMovingTarget()
	{
		Load(1);
		Transform target = Find("Target").transform;
		Transform suv = Find("SUV").transform;
		// The target is placed 100 units out at 10 degrees clockwise of the SUV's heading; a 20
		// degree gap should give about 0.8, and the 100 degree gap after that stays at 1.
		target.position = suv.position + new Vector3((float)Math.Sin(10 * Mathf.Deg2Rad), 0, (float)Math.Cos(10 * Mathf.Deg2Rad)) * 100;
		Run("frames 2");
		Assert.Equal(0.4f, Get<CarControllerV1_8>("SUV").steerInput, 2);
		suv.eulerAngles = new Vector3(0, 350, 0);
		Run("frames 2");
		Assert.Equal(0.8f, Get<CarControllerV1_8>("SUV").steerInput, 1);
		target.position = suv.position + new Vector3(100, 0, 0);
		Run("frames 2");
		Assert.Equal(1, Get<CarControllerV1_8>("SUV").steerInput);
		Vector3 placed = target.position;
		// 250 frames is about 8.3 s, which is longer than the maxDelayTime of 8 that Scenes gives
		// the target.
		Run("frames 250");
		Assert.NotEqual(placed, target.position);
		Assert.InRange(target.position.x, -150, 150);
		Assert.InRange(target.position.z, -50, 250);
		// Temp ends up exactly where the SUV is.
		Assert.Equal(suv.position, Find("Temp 1").transform.position);
	}
}
