// The start: it does Unity's part for the game's level scene. LevelScene.Load builds the scene from the
// game's classes with the values the Unity scene would give them (art is left out), and Main runs the
// frame loop on typed commands, printing what the screen shows after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the level scene in memory; Load makes a fresh one, Press plays a button by method name,
/// and Describe reports what the canvas shows.
/// </summary>
public static class LevelScene
{
	static List<GameObject> roots;

	// Top-level objects wait inactive until the whole scene is built, as scene loading gives them their
	// values before Awake and OnEnable.
	static GameObject Obj(string name, GameObject parent = null, bool shown = true)
	{
		var o = new GameObject(name);
		// The flag is set before any component exists, so nothing runs here; a child stays
		// inactive in the hierarchy under its still-inactive root, and a hidden root never enters
		// roots, so templates such as the bullet, box and flight prefabs stay off for Instantiate
		// to copy.
		o.SetActive(parent != null && shown);
		if (parent != null) o.transform.parent = parent.transform;
		else if (shown) roots.Add(o);
		return o;
	}

	/// <summary>
	/// Its Text starts empty, so Describe lists it by name alone until text is set.
	/// </summary>
	static Text Label(string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();

	/// <summary>
	/// Returns the new scene's GameManager; level and flight are stored as given, while the arrays
	/// below hold 25 levels and 10 flights.
	/// </summary>
	public static GameManager Load(int level = 1, int flight = 1)
	{
		// Removes the previous scene, with its OnDisable calls and pending timers, so nothing from
		// an earlier Load still gets Start, Update or a delayed call.
		Engine.Unload();
		// timeScale outlives Unload, and an end panel can leave it at 0.
		Time.timeScale = 1;
		roots = new List<GameObject>();
		Obj("UnlockSetter").AddComponent<UnlockSetter>();
		var managers = Obj("GameManager");
		var game = managers.AddComponent<GameManager>();
		var tutorial = managers.AddComponent<TutorialManager>();
		var levels = game._levelsManager = managers.AddComponent<LevelsManager>();
		// Set while the scene is still inactive, so the GameManager's Awake and Start see them.
		game.levelNumber = level;
		game.flightNumber = flight;

		var canvas = Obj("Canvas");
		canvas.AddComponent<RectTransform>();
		canvas.AddComponent<ScreenWidth>();
		var ui = canvas.AddComponent<UIManager>();
		ui.playArea = Obj("PlayArea", canvas);
		ui.gearUp = Obj("GearUp", ui.playArea);
		ui.gearDown = Obj("GearDown", ui.playArea);
		ui.popUp = Obj("PopUp", canvas, false);
		ui.popUpText = Label("PopUpText", ui.popUp);
		ui.levelPause = Obj("LevelPause", canvas, false);
		ui.levelFail = Obj("LevelFail", canvas, false);
		var fail = ui.levelFail.AddComponent<LevelFail>();
		fail.timeUp = Obj("TimeUp", ui.levelFail);
		fail.crashed = Obj("Crashed", ui.levelFail);
		fail.totalCoinsTxt = Label("TotalCoins", ui.levelFail);
		ui.levelComplete = Obj("LevelComplete", canvas, false);
		var complete = ui.levelComplete.AddComponent<LevelComplete>();
		complete.startsCollectedTxt = Label("Stars", ui.levelComplete);
		complete.levelScoreTxt = Label("LevelCoins", ui.levelComplete);
		complete.totalScoreTxt = Label("TotalCoins", ui.levelComplete);
		complete.overallCoins = Label("OverallCoins", ui.levelComplete);
		ui.levelScoreVal = Label("LevelScoreVal", ui.levelComplete);
		Obj("NextButton", ui.levelComplete).AddComponent<PingPong>();
		game.levelInfoOnStart = Obj("LevelInfo", canvas, false);
		game.levelInfoOnStart.AddComponent<LevelInfoOnStartGame>().textField = game.levelInfoOnStart.AddComponent<Text>();

		tutorial.finger = Obj("Finger", canvas);
		tutorial.touchPosForSlider = new Vector3(0, -0.3f, 0);
		tutorial.mobileModel = Obj("MobileModel", canvas);
		tutorial.TutoText1 = Obj("TutoText1", canvas, false);
		tutorial.TutoText2 = Obj("TutoText2", canvas, false);
		tutorial.seconfLevelTutoText = Obj("SecondLevelTutoText", canvas, false);
		tutorial.speedMeterTuto = Obj("SpeedMeterTuto", canvas);
		tutorial.radarTuto = Obj("RadarTuto", canvas);
		tutorial.brakeTuto = Obj("BrakeTuto", canvas);
		tutorial.heightTuto = Obj("HeightTuto", canvas);
		tutorial.objectiveTuto = Obj("ObjectiveTuto", canvas);
		tutorial.tutoText = Label("TutoText", canvas);
		tutorial.blackTexture = Obj("BlackTexture", canvas);
		tutorial.tutoBG = Obj("TutoBG", canvas);
		tutorial.okBtn = Obj("OkBtn", canvas);

		var sounds = Obj("SoundsManager").AddComponent<SoundsManager>();
		AudioSource Sound() => sounds.gameObject.AddComponent<AudioSource>();
		sounds.menuSound = Sound();
		sounds.voiceOnStart = Sound();
		sounds.failVoice = Sound();
		sounds.completeVoice = Sound();
		sounds.levelComplete = Sound();
		sounds.helpSound = Sound();
		sounds.ringPassSound = Sound();
		Obj("Radar").AddComponent<RadarDisplay>();
		var camera = Obj("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraFollow>();
		// Left out of roots, so it stays off until the game turns it on.
		game.finishCamera = Obj("FinishCamera", null, false);
		Obj("AdManager").AddComponent<AdManager>();

		// The guns point at this separate root, so copying a flight keeps the reference on the
		// shared template.
		var bullet = Obj("Bullet", null, false);
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<AutoDestroy>();
		game.boxesPrefab = Obj("Box", null, false);
		game.waterEffect = Obj("WaterEffect", null, false);
		game.flightParent = Obj("FlightParent");
		game.flights = new GameObject[10];
		game.flightsPrefab = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			game.flights[i] = Obj("FlightHolder" + (i + 1), game.flightParent);
			var prefab = game.flightsPrefab[i] = Obj("Flight" + (i + 1), null, false);
			prefab.AddComponent<FlightProperties>()._flightProperties = new Flight();
			var wings = prefab.AddComponent<FlightsWingsController>();
			// Children of the prefab: a copy gets these fields pointed at its own wings.
			wings.sideWings = new[] { Obj("LeftWing", prefab), Obj("RightWing", prefab) };
			wings.backWings = Obj("BackWing", prefab);
			wings.backSideLeft = Obj("BackSideLeft", prefab);
			wings.backSideRight = Obj("BackSideRight", prefab);
			var gun = Obj("Gun", prefab).AddComponent<Guns>();
			gun.bullet = bullet;
			gun.speed = 200;
		}

		levels.levelCompletingTimes = new int[25];
		levels.allLevls = new GameObject[25];
		game.flightPositions = new GameObject[25];
		// Level n sits at index n - 1 in all three arrays, each with 90 seconds and its own start
		// position.
		for (int n = 1; n <= 25; n++)
		{
			var levelObject = levels.allLevls[n - 1] = Obj("Level" + n, null, false);
			levels.levelCompletingTimes[n - 1] = 90;
			game.flightPositions[n - 1] = Obj("StartPosition", levelObject);
			game.flightPositions[n - 1].transform.localPosition = new Vector3(0, 2, -100);
			// (n - 1) % 5 + 1 repeats the level types every five levels: levels 1, 6, 11, 16 and
			// 21 give 1, so level 6 is a ring level.
			switch ((n - 1) % 5 + 1)
			{
				case 1:
					var rings = levelObject.AddComponent<Level1>();
					rings.triggers = new[] { Obj("Ring", levelObject), Obj("Ring", levelObject), Obj("Ring", levelObject) };
					rings._childObjects = new[] { Obj("Target", levelObject) };
					break;
				case 2: levelObject.AddComponent<Level2>(); break;
				case 3: levelObject.AddComponent<Level3>(); break;
				case 4: levelObject.AddComponent<Level4>(); break;
				default: levelObject.AddComponent<Level5>(); break;
			}
		}

		var ship = Obj("Ship").AddComponent<MovingAndRotatingObjects>();
		ship.moving = ship.sides = ship.top = ship.rotating = true;
		ship.extraValue = 10;
		ship.delay = 1;
		Obj("Spawner").AddComponent<ObjectSpawn>().prefabs = new[] { Obj("Bird", null, false) };

		// Switching the roots on last runs Awake and OnEnable root by root in creation order once
		// every field is set; Start waits for the first Engine.Run.
		foreach (var root in roots) root.SetActive(true);
		return game;
	}

	// Calls the public method of that name on the scene's active components, as a button would.
	public static bool Press(string name, params object[] args)
	{
		// Active objects come in creation order, and only the first component that declares the
		// method is called.
		foreach (var c in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
		{
			var method = c.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			// Only the count is matched; Main passes ints, so other parameter types fail inside
			// Invoke and are printed as errors.
			if (method == null || method.GetParameters().Length != args.Length) continue;
			method.Invoke(c, args);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Lists the active descendants of the UIManager depth first, with any Text content on one
	/// line, then a status line; a hidden object hides its subtree.
	/// </summary>
	public static string Describe()
	{
		var shown = new List<string>();
		void Collect(Transform parent)
		{
			foreach (Transform t in parent)
			{
				if (!t.gameObject.activeSelf) continue;
				var text = t.GetComponent<Text>();
				shown.Add(text != null && text.text != "" ? $"{t.gameObject.name} \"{text.text.Replace("\n", " ")}\"" : t.gameObject.name);
				Collect(t);
			}
		}
		// False when no UIManager is registered or when its object is removed, as after
		// Application.LoadLevel.
		if (UIManager._uiManager) Collect(UIManager._uiManager.transform);
		var game = GameManager._manager;
		return $"  shown: {string.Join(", ", shown)}\n  time scale {Time.timeScale}, {GameManager._gameState}, time left "
			+ $"{(game ? game.runningGameTime : 0):0.0}, coins {StaticVariables.totalScore}, scene {(game ? "Level" : Application.loadedLevelName)}";
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		int level = args.Length > 0 ? int.Parse(args[0]) : 1, flight = args.Length > 1 ? int.Parse(args[1]) : 1;
		LevelScene.Load(level, flight);
		// One 0.02-second frame, so Start has run before the first state is printed.
		Engine.Run(0.02f);
		Console.WriteLine($"level {level}, flight {flight}\n{LevelScene.Describe()}");
		for (string line; (line = Console.ReadLine()) != null;)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Console.WriteLine("> " + line);
			try
			{
				// wait S runs S / 0.02 frames rounded, so wait 1 runs 50; click makes
				// GetMouseButtonDown true for the one frame run after it; any other word names a
				// method whose remaining words must parse as ints.
				if (words[0] == "wait") Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				else if (words[0] == "click") { Engine.Click(); Engine.Run(0.02f); }
				else if (!LevelScene.Press(words[0], words.Skip(1).Select(w => (object)int.Parse(w)).ToArray()))
					Console.WriteLine("  unknown: " + words[0]);
			}
			catch (Exception e) { Console.WriteLine("  error: " + (e.InnerException ?? e).Message); }
			// Printed after every command, failed ones too.
			Console.WriteLine(LevelScene.Describe());
		}
	}
}
