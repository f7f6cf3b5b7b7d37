// The host's scene table: for each scene that the scripts load, the objects they look up by name,
// with the components they read, the scripts attached and their Inspector fields set. Unity would
// load these from scene files; here each is built in code. GUI positions are viewport fractions,
// insets are pixels of the 1280 x 800 screen, and no two buttons' rects overlap.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// Builders run only through PlayerLoop.scenes, so this must run before the first
		// Application.LoadLevel; Program.Start calls it just before loading Menu.
		Add("Menu", Menu);
		Add("Loading", Loading);
		Add("TruckSelection", Garage);
		Add("LEVELSELECTION", LevelPicker);
		// LEVEL1 to LEVEL10 share one builder, which tells the tutorial level apart by
		// Application.loadedLevelName.
		for (int i = 1; i <= 10; i++)
			Add("LEVEL" + i, Level);
		Add("levelcomplete", LevelComplete);
		// The fail screen is built alone here and again inside every level by Level.
		Add("levelfail", () => FailScreen());
		// Gamewin has an entry so it can be loaded, but it builds no objects.
		Add("Gamewin", () => { });
		Add("Store", StoreScene);
		Add("settingsnew", Settings);
		// All five bus prefabs share one builder; Resources.Load builds each once, keeps it out of
		// the scene and returns the same object on later loads.
		for (int i = 1; i <= 5; i++)
			Resources.prefabs["Bus" + i] = Bus;
	}

	private static void Add(string name, Action build)
	{
		// The wrapper prints "scene " and the name before building, so each load shows up in the
		// host's output; adding a name again replaces its builder.
		PlayerLoop.scenes[name] = () =>
		{
			Console.WriteLine("scene " + name);
			build();
		};
	}

	private static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	private static Texture2D Tex(string name)
	{
		// A name registered in Resources.prefabs loads a GameObject, which the cast turns into
		// null; any other name gives a blank texture carrying that name.
		return Resources.Load(name) as Texture2D;
	}

	/// <summary>A GUITexture at viewport x, y with an inset of w x h pixels (which some scripts set themselves).</summary>
	private static GUITexture Gui(string name, float x, float y, float w = 0f, float h = 0f, GameObject parent = null)
	{
		GameObject go = Obj(name, parent);
		go.transform.position = new Vector3(x, y, 0f);
		// A zero scale makes GetScreenRect just the viewport point times the 1280 x 800 screen
		// plus the inset. For example, PlayBtn at 0.7, 0.54 with 200 x 70 covers x 896 to 1096 and
		// y 432 to 502, so "tap PlayBtn" presses 996, 467.
		go.transform.localScale = Vector3.zero;
		GUITexture t = go.AddComponent<GUITexture>();
		t.pixelInset = new Rect(0f, 0f, w, h);
		t.texture = Tex(name);
		return t;
	}

	private static void Guis(float y, params string[] names)
	{
		// These get a zero inset, so their rects have no size: they exist only to be looked up,
		// drawn or resized by scripts.
		foreach (string name in names)
			Gui(name, 0f, y);
	}

	/// <summary>A box collider centred on screen pixel x, y at depth z, for taps through a raycast and for hits.</summary>
	private static GameObject Box(string name, float x, float y, float z, float w, float h, GameObject parent = null)
	{
		GameObject go = Obj(name, parent);
		go.transform.position = new Vector3(x, y, z);
		// The depth of 1 is fixed; w and h give the collider's width and height around the centre.
		go.AddComponent<BoxCollider>().size = new Vector3(w, h, 1f);
		return go;
	}

	private static GameObject MainCamera()
	{
		GameObject cam = Obj("Main Camera");
		// Scripts that ask for the main camera find it by this tag, so every scene with 3D taps
		// builds one.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		return cam;
	}

	private static void Menu()
	{
		Gui("MenuBg", 0f, 0f, 1280f, 800f);
		Gui("Title", 0.585f, 0.72f, 300f, 120f);
		Gui("PlayBtn", 0.7f, 0.54f, 200f, 70f);
		Gui("SettingsBtn", 0.7f, 0.43f, 200f, 70f);
		Gui("store", 0.7f, 0.32f, 200f, 70f);
		Gui("mgames", 0.7f, 0.2f, 200f, 70f);
		Gui("RemoveAd", 0.6f, 0.06f, 150f, 60f);
		Gui("GoogleSign", 0.77f, 0.06f, 150f, 60f);
		Gui("rateUs", 0.88f, 0.85f, 140f, 60f);
		Gui("lBoard", 0.12f, 0.9f, 64f, 64f);
		Gui("Achivements", 0.01f, 0.9f, 64f, 64f);
		Gui("Google", 0.09f, 0.8f);
		Gui("box", 0.4f, 0.05f);
		Obj("menu").AddComponent<menu>();
	}

	private static void Loading()
	{
		GUITexture bg = Gui("LoadingBG", 0f, 0f);
		Loading loading = Obj("Loading").AddComponent<Loading>();
		loading.LoadingBG = bg;
		loading.LoadingBar = new Texture[] { Tex("loadingbar"), Tex("loadingbarfill") };
		loading.fontStyle = new GUIStyle();
	}

	private static void Garage()
	{
		MainCamera();
		Gui("BG", 0f, 0f);
		Gui("store", 0.02f, 0.85f, 140f, 70f);
		Gui("fbshare", 0.3f, 0.85f);
		Gui("TapToSelect", 0.35f, 0.72f, 300f, 50f);
		Gui("score", 0.78f, 0.82f, 120f, 50f);
		Gui("UnlockAllBus", 0.8f, 0.04f, 200f, 80f);
		Gui("LeftArrow", 0.05f, 0.45f, 80f, 100f);
		Gui("RightArrow", 0.88f, 0.45f, 80f, 100f);
		// All five boxes sit on the same 480 x 240 area around 640, 430; SelectCar keeps only the
		// displayed bus active, so a tap there reaches that one.
		for (int i = 1; i <= 5; i++)
			Box("bus" + i, 640f, 430f, 10f, 480f, 240f, Obj("Bus" + i));
		for (int i = 2; i <= 5; i++)
			Gui("lock" + i, 0.1f + 0.12f * (i - 2), 0.12f, 100f, 100f);
		foreach (string name in new[] { "complete2", "complete3", "complete6", "complete9" })
			Obj(name).AddComponent<GUIText>();
		GameObject garage = Obj("garage");
		garage.AddComponent<selectedBikeData>();
		garage.AddComponent<TruckSelectionButtons>();
		garage.AddComponent<SelectCar>();
	}

	private static void LevelPicker()
	{
		MainCamera();
		for (int i = 0; i < 10; i++)
			Box("Level" + (i + 1), 160f + i % 5 * 240f, i < 5 ? 560f : 320f, 10f, 180f, 180f).AddComponent<Renderer>();
		Gui("unlockAllLevel", 0.4f, 0.04f, 250f, 80f);
		foreach (string name in new[] { "5Unlock", "7Unlock", "8Unlock", "9Unlock", "fbshare", "lock2", "lock3", "lock4", "lock5" })
			Obj(name);
		Obj("levels").AddComponent<Levelselection>();
	}

	private static void LevelComplete()
	{
		Gui("BG", 0f, 0f);
		Gui("completetext", 0.2f, 0.5f, 300f, 60f);
		Gui("title", 0.12f, 0.79f);
		Gui("mgames", 0.42f, 0.12f, 64f, 64f);
		Gui("retry", 0.48f, 0.12f, 64f, 64f);
		Gui("home", 0.61f, 0.12f, 64f, 64f);
		Gui("fb", 0.73f, 0.12f, 64f, 64f);
		Gui("nextlevel", 0.45f, 0.28f, 128f, 64f);
		Gui("lBorad", 0.2f, 0.07f, 64f, 64f);
		Gui("Achievements", 0.12f, 0.07f, 64f, 64f);
		Gui("google", 0.1f, 0.21f);
		Guis(0.45f, "innerbox", "score", "totalscore", "scorebox", "Time", "totalscorebox", "leveltext");
		Guis(0.64f, "1star", "2star", "3star");
		Obj("levelcomplete").AddComponent<Levelcomplete>();
	}

	private static void FailScreen()
	{
		// The buttons are children of LevelfailScreen, which carries the script, so hiding that
		// object hides the whole screen.
		GameObject screen = Obj("LevelfailScreen");
		Gui("LevelFailBg", 0f, 0f, 1280f, 800f, screen);
		Gui("LevelFailHome", 0.3f, 0.78f, 100f, 100f, screen);
		Gui("LevelFailMgame", 0.45f, 0.78f, 100f, 100f, screen);
		Gui("LevelFailRetry", 0.6f, 0.78f, 100f, 100f, screen);
		screen.AddComponent<LevelFailScreen>();
	}

	private static void StoreScene()
	{
		Gui("BG", 0f, 0f);
		Gui("title", 0.45f, 0.81f);
		Gui("home", 0.77f, 0.13f, 100f, 64f);
		Gui("mgames", 0.08f, 0.13f, 100f, 64f);
		Gui("Noads", 0.03f, 0.35f);
		Gui("trucks", 0.35f, 0.35f);
		Gui("levels", 0.67f, 0.35f);
		Gui("lock1", 0.1f, 0.32f, 100f, 100f);
		Gui("lock2", 0.33f, 0.32f, 100f, 100f);
		Gui("lock3", 0.79f, 0.32f, 100f, 100f);
		Gui("lock4", 0.56f, 0.32f, 100f, 100f);
		Gui("Adfreebtn", 0.4f, 0.1f);
		Obj("store").AddComponent<Store>();
	}

	private static void Settings()
	{
		Gui("BG", 0f, 0f);
		Gui("mgames", 0.3f, 0.1f, 100f, 64f);
		Gui("mute", 0.45f, 0.1f, 100f, 64f);
		Gui("home", 0.6f, 0.1f, 100f, 64f);
		Guis(0.5f, "vehicle", "title", "setting", "innerbox", "lvltext", "leveltext", "lBorad", "google", "Achievements", "gplus", "copyright", "webaddress");
		Obj("settings").AddComponent<settingsnew>();
	}

	/// <summary>One builder for LEVEL1 to LEVEL10; JControlledCar picks the night look for 3, 7 and 10.</summary>
	private static void Level()
	{
		Gui("Health", 0.02f, 0.8f, 64f, 40f).gameObject.AddComponent<GUIText>();
		Gui("skip", 0f, 0f);
		Gui("cameraborder", 0.02f, 0.55f);
		Gui("damagebar", 0.3f, 0.92f);
		Gui("pause", 0.93f, 0.88f);
		Gui("pausescreen", 0.21f, 0.3f, 0f, 0f, Obj("PauseScreen"));
		FailScreen();
		bool tutorialLevel = Application.loadedLevelName == "LEVEL1";
		if (tutorialLevel)
			Gui("instructions", 0.2f, 0.3f, 0f, 0f, Gui("helpPop", 0.2f, 0.35f).gameObject);
		for (int i = 1; i <= 3; i++)
		{
			// Each stop has a front and a back marker 10 apart along z: stop 2 has checkfront2 at
			// 200 and checkback2 at 190. The sensors record these names in frontcheck.isfront and
			// backcheck.isback.
			GameObject stop = Obj("destinationpoint" + i);
			Box("checkfront" + i, 0f, 0f, 100f * i, 2f, 2f, stop);
			Box("checkback" + i, 0f, 0f, 100f * i - 10f, 2f, 2f, stop);
		}
		GameObject final = Obj("destinationfinal");
		Box("checkfrontfinal", 0f, 0f, 400f, 2f, 2f, final);
		Box("checkbackfinal", 0f, 0f, 390f, 2f, 2f, final);
		Box("obstacle", 5f, 0f, 50f, 2f, 2f);
		// The tag, not the name, is what marks this box as a character.
		Box("person", -5f, 0f, 60f, 1f, 2f).tag = "character1";
		for (int i = 1; i <= 4; i++)
			Box("bus" + i + "trig", 0f, 0f, 25f * i, 4f, 4f);
		foreach (string name in new[] { "Takeoffpass", "characters2", "Introcam", "offflight", "Driverposition1", "Playerpos", "Destination8" })
			Obj(name);
		Gui("driver", 0f, 0f);

		// The control panel: multitouch hides it until the intro ends.
		GameObject panel = Obj("NewPlayareabtns");
		GUITexture drive = Gui("Drive", 0.86f, 0.05f, 0f, 0f, panel);
		GUITexture brake = Gui("Brake", 0.73f, 0.05f, 0f, 0f, panel);
		Gui("gearbox", 0.63f, 0.03f, 100f, 190f, panel);
		Gui("speedometer", 0.42f, 0.02f, 150f, 100f, panel);
		changetexture lever = Gui("gear", 0.64f, 0.05f, 80f, 160f, panel).gameObject.AddComponent<changetexture>();
		// The lever shows driveTexture at Start and switches pictures as a swipe changes the gear.
		lever.driveTexture = Tex("gearD");
		lever.reverseTexture = Tex("gearR");
		Gui("minimap", 0.8f, 0.55f, 200f, 150f, panel);
		GameObject controller = Obj("Controller");
		multitouch pedals = controller.AddComponent<multitouch>();
		pedals.GDrivee = drive;
		pedals.Gbrake = brake;
		pedals.TexBrakeDrive = new Texture2D[] { Tex("drivePressed"), Tex("drive"), Tex("brakePressed"), Tex("brake") };
		controller.AddComponent<steerworking>().wheelTexture = Tex("steeringwheel");

		GameObject help = null;
		if (tutorialLevel)
		{
			// The tutorial's hints, in the order of its steps: HelpTutorial.number indexes them.
			help = Obj("Help");
			string[] steps = { "CameraAngle", "TopCameraAngle", "RotateAntiClockwise", "RotateClockwise", "Accelerate", "Break", "Steeing", "Reverse", "Gear" };
			GameObject[] controls = new GameObject[steps.Length];
			// The index in controls matches the step order above, so HelpTutorial.number picks a
			// hint by position; reordering steps changes which hint each step shows.
			for (int i = 0; i < steps.Length; i++)
				controls[i] = Gui(steps[i], 0.35f, 0.6f, 400f, 80f, help).gameObject;
			// These three stay out of Controls, and everything starts hidden; the whole Help
			// object is also inactive until it is switched on.
			Gui("Accelerate1", 0.35f, 0.5f, 400f, 80f, help).enabled = false;
			Gui("DriveSafe", 0.35f, 0.5f, 400f, 80f, help).enabled = false;
			Gui("Close", 0.5f, 0.92f, 64f, 64f, help).enabled = false;
			foreach (GameObject c in controls)
				c.guiTexture.enabled = false;
			help.AddComponent<HelpTutorial>().Controls = controls;
			help.SetActive(false);
		}

		// Last, as its Awake spawns the chosen bus, whose JControlledCar looks up all of the above.
		MainCamera().AddComponent<newsmoothfollow>().Help = help;
	}

	/// <summary>The prefab Bus1 to Bus5: body, cockpit, doors, sensors, rear camera and four wheels.</summary>
	private static GameObject Bus()
	{
		GameObject bus = Obj("Bus");
		// Program.Hit takes the first Rigidbody in the scene as the bus, so nothing else in a
		// level may have one.
		bus.AddComponent<Rigidbody>();
		bus.AddComponent<BoxCollider>().size = new Vector3(3f, 3f, 12f);
		foreach (string name in new[] { "truck", "Driverposition", "buslights", "dooropen", "doorclose", "BackFire" })
			Obj(name, bus);
		Obj("Rearcamera", bus).AddComponent<Camera>();
		Box("frontsensor", 0f, 0f, 6f, 2f, 2f, bus).AddComponent<frontcheck>();
		// The sensors sit at z 6 and -6, which is half the 12 unit length of the body collider.
		Box("backsensor", 0f, 0f, -6f, 2f, 2f, bus).AddComponent<backcheck>();
		WheelData[] wheels = new WheelData[4];
		string[] names = { "frontleft", "frontright", "rearleft", "rearright" };
		for (int i = 0; i < 4; i++)
			wheels[i] = new WheelData { col = Obj(names[i], bus).AddComponent<WheelCollider>(), front = i < 2 };
		bus.AddComponent<JControlledCar>().wheels = wheels;
		return bus;
	}
}
