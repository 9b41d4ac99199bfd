// The game's scenes as the editor would hold them, made in code: scene 0 is the main menu and
// scenes 1 to 10 are levels 1 to 10. Textures are blank placeholders.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Host.LoadLevel calls this with the scene index; any index other than 0 builds a level with
	/// that many bandits.
	/// </summary>
	public static void Build(int scene)
	{
		if (scene == 0)
			MainMenu();
		else
			Level(scene);
	}

	/// <summary>
	/// With a parent, x, y and z are offsets from the parent, since the parent is set before
	/// localPosition; a destroyed parent tests false and is ignored.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject made = new GameObject(name);
		if (parent)
			made.transform.parent = parent.transform;
		made.transform.localPosition = new Vector3(x, y, z);
		return made;
	}

	// x and y are shares of the screen; the scripts size each button's inset.
	static GUITexture Button(string name, GameObject parent, float x, float y)
	{
		GUITexture button = Make(name, parent, x, y).AddComponent<GUITexture>();
		// Each texture takes the button's name, which lets the tests read which texture a button
		// shows.
		button.texture = new Texture { name = name };
		return button;
	}

	/// <summary>
	/// Like Button, but with a ButtonInput script on the same object.
	/// </summary>
	static GUITexture HeldButton(string name, GameObject parent, float x, float y)
	{
		GUITexture button = Button(name, parent, x, y);
		button.gameObject.AddComponent<ButtonInput>();
		return button;
	}

	static GameObject Ads()
	{
		GameObject ads = Make("Ads");
		// The tag lets scripts reach this object through FindGameObjectWithTag rather than through
		// a reference.
		ads.tag = "adsObject";
		ads.AddComponent<AdsService>();
		return ads;
	}

	static void MainMenu()
	{
		MainMenuController menu = Make("MainMenu").AddComponent<MainMenuController>();
		menu.play = Button("Play", null, 0.1f, 0.05f);
		menu.rate = Button("Rate", null, 0.4f, 0.05f);
		menu.moreGames = Button("MoreGames", null, 0.7f, 0.05f);
		menu.mainMenuGUI = Button("MainMenuGUI", null, 0.4f, 0.2f);
		menu.background = Button("Background", null, 0, 0);
		menu.backButton = Button("Back", null, 0.02f, 0.85f);
		// Back, like Levels, stays hidden until level select is shown.
		menu.backButton.gameObject.SetActive(false);
		// Level N's button is named N-1, since a button loads the scene after its name.
		menu.levels = Make("Levels");
		for (int i = 0; i < 10; i++)
		{
			// Two rows of five: i = 7 gives x = 0.2 + 0.13 × 2 = 0.46 in the lower row at y =
			// 0.35.
			GUITexture level = Button(i.ToString(), menu.levels, 0.2f + 0.13f * (i % 5), i < 5 ? 0.6f : 0.35f);
			level.gameObject.AddComponent<ResizeLevelScreens>();
			GUIText label = Make("Label " + (i + 1), level.gameObject).AddComponent<GUIText>();
			label.text = (i + 1).ToString();
			// A two-digit label, only "10" here, is shifted less to the right than a one-digit
			// one.
			label.pixelOffset = new Vector2(i < 9 ? 10 : 6, 0);
		}
		menu.levels.SetActive(false);
		menu.admobObject = Ads();
	}

	static void Level(int level)
	{
		GameObject manager = Make("SceneManager");
		SceneManagerController scene = manager.AddComponent<SceneManagerController>();
		VehicleControlsHUD controls = manager.AddComponent<VehicleControlsHUD>();
		// Level N has N bandits, and this count is what the kill count is compared against.
		scene.numberOfRebels = level;

		GameObject player = Make("Player");
		player.tag = "Player";
		player.AddComponent<CarControllerV1_8>();
		player.AddComponent<CarDamage>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<Collider>().radius = 1.5f;
		GameObject minigun = Make("Minigun", player, 0, 1, 0);
		minigun.tag = "Minigun";
		minigun.AddComponent<WeaponLauncher>();
		minigun.AddComponent<CallShoot>();
		// The scene manager and the HUD script are given the same player object.
		scene.player = controls.player = player;
		controls.miniGun = minigun;

		GameObject hud = scene.HUD = Make("HUD");
		controls.race = HeldButton("Race", hud, 0.85f, 0.03f);
		controls.brake = HeldButton("Brake", hud, 0.69f, 0.03f);
		controls.gun = HeldButton("Gun", hud, 0.89f, 0.4f);
		controls.leftArrow = HeldButton("LeftArrow", hud, 0.02f, 0.05f);
		controls.rightArrow = HeldButton("RightArrow", hud, 0.16f, 0.05f);
		controls.gear = Button("Gear", hud, 0.9f, 0.65f);
		// Index 0 is the Gear button's own texture and index 1 is named Reverse, which is what the
		// tests check after a gear change.
		controls.gearTextures = new Texture[] { controls.gear.texture, new Texture { name = "Reverse" } };
		GUITexture wheel = Button("Steering", hud, 0.31f, 0.05f);
		// The wheel alone gets a fixed inset here; its centre, found from this inset, is where the
		// wheel measures turns from.
		wheel.pixelInset = new Rect(0, 0, 180, 180);
		wheel.gameObject.AddComponent<rotatingGuiTexture>();
		controls.steering = wheel.gameObject;
		scene.pauseButton = Button("Pause", hud, 0.02f, 0.88f);
		scene.flip = Button("Flip", hud, 0.08f, 0.88f);
		scene.cameraChange = Button("CameraChange", hud, 0.14f, 0.88f);
		scene.banditsKilledText = Make("BanditsText", hud, 0.4f, 0.95f).AddComponent<GUIText>();

		scene.pauseMenu = Make("PauseMenu");
		scene.resume = Button("Resume", scene.pauseMenu, 0.2f, 0.8f);
		scene.mainMenu = Button("MainMenu", scene.pauseMenu, 0.2f, 0.7f);
		scene.steeringMode = Button("SteeringMode", scene.pauseMenu, 0.17f, 0.42f);
		scene.buttonMode = Button("ButtonMode", scene.pauseMenu, 0.4f, 0.42f);
		scene.accelerometerMode = Button("AccelerometerMode", scene.pauseMenu, 0.63f, 0.42f);
		// The pause menu and the end panel both start hidden.
		scene.pauseMenu.SetActive(false);

		scene.gameEndManager = Make("GameEnd");
		GameEndGuiManager end = scene.gameEndManager.AddComponent<GameEndGuiManager>();
		end.levelComplete = Make("LevelComplete", scene.gameEndManager, 0.3f, 0.85f).AddComponent<GUIText>();
		end.restart = Button("Restart", scene.gameEndManager, 0.45f, 0.63f);
		end.mainMenu = Button("Menu", scene.gameEndManager, 0.6f, 0.63f);
		end.nextLevel = Button("NextLevel", scene.gameEndManager, 0.75f, 0.63f);
		scene.gameEndManager.SetActive(false);

		// The first two cameras are children of the player, so they move with it; the third sits
		// 40 above the origin on its own.
		scene.cameras = new GameObject[] { Make("Camera0", player, 0, 3, -8), Make("Camera1", player, 0, 2, 1), Make("Camera2", null, 0, 40, 0) };

		TargetRotator target = Make("Target", null, 0, 0, 200).AddComponent<TargetRotator>();
		// Tests expect the target to stay inside this box on x and z and to move within about 8
		// seconds.
		target.min = new Vector3(-150, 0, -50);
		target.max = new Vector3(150, 0, 250);
		target.minDelayTime = 4;
		target.maxDelayTime = 8;

		// One hidden explosion object is shared by every bandit's TakeDamage.
		GameObject explosion = Make("Explosion");
		explosion.SetActive(false);
		// The first bandit starts ahead of the player, in range of the gun, heading away.
		for (int i = 1; i <= level; i++)
		{
			// Bandit 1 is at (0, 0, 25); after that even ones go right and odd ones left, so
			// bandit 2 is at (30, 0, 40) and bandit 3 at (-45, 0, 55).
			GameObject bandit = Make("Bandit " + i, null, i == 1 ? 0 : (i % 2 == 0 ? 15 : -15) * i, 0, 10 + 15 * i);
			GameObject suv = Make("SUV", bandit);
			GameObject healthBar = Make("HealthBar", bandit, 0, 3, 0);
			healthBar.AddComponent<EnergyBar>();
			// Temp is a root object rather than a child of the bandit, so it lives on its own; the
			// tests show it following the SUV's position and being removed along with the bandit.
			GameObject temp = Make("Temp " + i);
			temp.AddComponent<position>().obj = suv.transform;
			temp.AddComponent<SmoothLookAt>().target = target.transform;

			TakeDamage damage = suv.AddComponent<TakeDamage>();
			damage.healthBar = healthBar;
			damage.explostionParticle = explosion;
			damage.upwardForce = 300;
			SmoothLookAtwC steering = suv.AddComponent<SmoothLookAtwC>();
			steering.target = target.transform;
			steering.temp = temp.transform;
			// Bandits drive at a steady tenth of full throttle, which is slow enough for the gun
			// to catch them.
			suv.AddComponent<CarControllerV1_8>().motorInput = 0.1f;
			suv.AddComponent<Renderer>();
			suv.AddComponent<Rigidbody>();
			suv.AddComponent<Collider>().radius = 2;
		}
		scene.admobObject = Ads();
	}
}
