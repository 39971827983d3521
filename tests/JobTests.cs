/*
 * xUnit tests that load the example's level scene and drive it as the frame loop, buttons and
 * triggers would: Engine.Run advances fixed 0.02-second frames, Engine.Click presses, and direct
 * method calls play the buttons. The constructor, run for each test, sends Debug.Log output into
 * its own StringWriter and wipes PlayerPrefs, so every test starts with no saved progress. Begin
 * and Play bring a test to the start of a level or past its objective panel. Most timing checks
 * straddle the moment they expect, such as 0.98 and then 0.04 more seconds around one second for
 * the win voice.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// Each test loads the example's scene and drives it as the frame loop, the buttons and the triggers would.
public class JobTests
{
	/// <summary>
	/// Collects what Debug.Log writes, since the logger prints to standard error.
	/// </summary>
	readonly StringWriter log = new StringWriter();
	static UIManager UI => UIManager._uiManager;
	static SoundsManager Sounds => SoundsManager._soundManager;

	public JobTests()
	{
		Console.SetError(log);
		// PlayerPrefs live in a static dictionary, so each test clears what the previous one
		// saved.
		PlayerPrefs.DeleteAll();
	}

	// A player who has seen the tutorial, at the start of a level.
	static GameManager Begin(int level = 1, int flight = 1)
	{
		// The first load runs with wiped preferences; TutorialShown is written after it, so only
		// the second load, the one returned, skips the tutorial.
		LevelScene.Load();
		PlayerPrefs.SetString("TutorialShown", "true");
		return LevelScene.Load(level, flight);
	}

	// Past the objective panel, with time running.
	static GameManager Play(int level = 1)
	{
		var game = Begin(level);
		// One second lets the objective panel appear where the level has one; InfoOk then hides it
		// and sets time running again.
		Engine.Run(1);
		game.InfoOk();
		return game;
	}

	/// <summary>
	/// Searches every object, active or not, by exact name; copies carry the (Clone) suffix.
	/// </summary>
	static GameObject[] Named(string name) => Engine.objects.Where(o => o.name == name).ToArray();

	[Fact]
	public void StartALevel()
	{
		var game = Begin(6, 2);
		// 0.78 s is 39 frames, when time still runs; two frames later the test expects the time
		// scale at 0 and the objective panel shown.
		Engine.Run(0.78f);
		Assert.Same(game.flights[1].transform, game._currentFlightGameObject.transform.parent);
		Assert.Equal("Flight2(Clone)", game._currentFlightGameObject.name);
		Assert.Equal(25, Camera.main.GetComponent<CameraFollow>().distance);
		Assert.Equal(11, Camera.main.GetComponent<CameraFollow>().yOffset);
		Assert.True(game._levelsManager.allLevls[5].activeSelf);
		Assert.Same(game.flightPositions[5].transform, game.flightParent.transform.parent);
		Assert.Equal(90, game.gameCompletingTime);
		Assert.True(Sounds.voiceOnStart.isPlaying && !Sounds.menuSound.isPlaying);
		Assert.True(UI.gearDown.activeSelf && !UI.gearUp.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Engine.Run(0.04f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(game.levelInfoOnStart.activeSelf);
		Assert.Equal("Pass Through All Rings\nIn Radar", game.levelInfoOnStart.GetComponent<Text>().text);
	}

	[Fact]
	public void RescueLevelNeitherPausesNorShowsTheObjective()
	{
		var game = Begin(5);
		Engine.Run(1);
		Assert.Equal(1, Time.timeScale);
		Assert.False(game.levelInfoOnStart.activeSelf);
	}

	[Fact]
	public void ObjectiveOkHidesThePanelAndClearsItsText()
	{
		var game = Begin();
		Engine.Run(1);
		game.InfoOk();
		Assert.True(Sounds.helpSound.isPlaying);
		Assert.False(game.levelInfoOnStart.activeSelf);
		Assert.Equal("", game.levelInfoOnStart.GetComponent<Text>().text);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void FirstPlayTutorial()
	{
		var game = LevelScene.Load();
		var tuto = game.GetComponent<TutorialManager>();
		Engine.Run(1);
		// With no saved TutorialShown the tutorial runs instead of the objective panel, with time
		// stopped.
		Assert.True(tuto.radarTuto.activeSelf && tuto.okBtn.activeSelf && !game.levelInfoOnStart.activeSelf);
		Assert.Equal("The Radar Will Give Info About Targets", tuto.tutoText.text);
		Assert.Equal(0, Time.timeScale);
		// Each NextTutorial is expected to show the next panel with its text, and the fifth to
		// start the slider hint with time running.
		foreach (var (shown, text) in new[] { (tuto.speedMeterTuto, "Air speed Indicators displays flight speed"),
			(tuto.heightTuto, "Indicates the height of flight from sea level"), (tuto.brakeTuto, "Used for landing quickly"),
			(tuto.objectiveTuto, "Current objective") })
		{
			game.NextTutorial();
			Assert.True(shown.activeSelf);
			Assert.Equal(text, tuto.tutoText.text);
		}
		game.NextTutorial();
		Assert.True(tuto.finger.activeSelf && !tuto.tutoBG.activeSelf && !tuto.objectiveTuto.activeSelf);
		Assert.Equal(1, Time.timeScale);
		StaticVariables.sliderVal = 0.5f;
		Engine.Run(0.04f);
		StaticVariables.sliderVal = 0;
		Assert.True(tuto.mobileModel.activeSelf && tuto.TutoText1.activeSelf);
		game.distancefromEarth = 31;
		Engine.Run(0.04f);
		Assert.True(tuto.TutoText2.activeSelf && !tuto.TutoText1.activeSelf);
		// The test pins the save between 4.94 and 5.14 seconds after the height change: still
		// false at the first, saved by the second.
		Engine.Run(4.9f);
		Assert.Equal("false", StaticVariables.tutoShown);
		Engine.Run(0.2f);
		Assert.Equal("true", PlayerPrefs.GetString("TutorialShown"));
		Assert.False(tuto.mobileModel.activeSelf || tuto.TutoText2.activeSelf);
	}

	[Fact]
	public void SecondLevelHint()
	{
		var tuto = Play(2)._tutoManager;
		tuto.TutoForSecondLevel();
		Assert.True(tuto.finger.activeSelf && tuto.seconfLevelTutoText.activeSelf);
		// The hint is expected to last between 5.9 and 6.1 seconds.
		Engine.Run(5.9f);
		Assert.True(tuto.finger.activeSelf);
		Engine.Run(0.2f);
		Assert.False(tuto.finger.activeSelf || tuto.seconfLevelTutoText.activeSelf);
	}

	[Fact]
	public void TimeRunsOut()
	{
		var game = Play();
		var fail = UI.levelFail.GetComponent<LevelFail>();
		// After 89 more seconds, 0.1 to 0.3 of the 90 are expected to be left, and the fail panel
		// within 0.3 seconds more.
		Engine.Run(89);
		Assert.InRange(game.runningGameTime, 0.1f, 0.3f);
		Assert.False(fail.gameObject.activeSelf);
		Engine.Run(0.3f);
		Assert.True(fail.gameObject.activeSelf && fail.timeUp.activeSelf && !fail.crashed.activeSelf && !UI.playArea.activeSelf);
		Assert.True(Sounds.failVoice.isPlaying);
		Assert.Equal("1000", fail.totalCoinsTxt.text);
		// Time is expected to keep running for 3.8 seconds after the fail panel check and to stop
		// within 0.4 more.
		Engine.Run(3.8f);
		Assert.Equal(1, Time.timeScale);
		Engine.Run(0.4f);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void Crash()
	{
		Play().OnLevelFail();
		var fail = UI.levelFail.GetComponent<LevelFail>();
		Assert.True(fail.gameObject.activeSelf && fail.crashed.activeSelf && !fail.timeUp.activeSelf);
		Assert.True(Sounds.failVoice.isPlaying);
		Assert.Contains("Ad page LF", log.ToString());
	}

	[Fact]
	public void Win()
	{
		var game = Play();
		game.levelScore = 100;
		game.starsScore = 3;
		game.OnLevelWIn();
		Assert.True(game.finishCamera.activeSelf);
		Engine.Run(0.98f);
		Assert.False(Sounds.completeVoice.isPlaying);
		Engine.Run(0.04f);
		Assert.True(Sounds.completeVoice.isPlaying);
		Engine.Run(2);
		var complete = UI.levelComplete.GetComponent<LevelComplete>();
		Assert.True(complete.gameObject.activeSelf && !game.finishCamera.activeSelf && Sounds.levelComplete.isPlaying);
		Assert.Equal("3", complete.startsCollectedTxt.text);
		Assert.Equal("153", complete.levelScoreTxt.text);
		// 1153 is the starting 1000 plus the 153 level coins checked above.
		Assert.Equal("1153", complete.totalScoreTxt.text);
		Assert.Equal(1153, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));
		Assert.Contains("Ad page LC", log.ToString());
		Engine.Run(3);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void OnlyTheLastUnlockedLevelUnlocksAnotherAndNotPast15()
	{
		// Winning level 1 when 2 is already unlocked, or level 15 with 15 unlocked, must leave
		// both the count and the saved 1 unchanged.
		foreach (var (level, unlocked) in new[] { (1, 2), (15, 15) })
		{
			var game = Play(level);
			StaticVariables.unlockedLevels = unlocked;
			game.OnLevelWIn();
			Engine.Run(3.1f);
			Assert.True(UI.levelComplete.activeSelf);
			Assert.Equal(unlocked, StaticVariables.unlockedLevels);
			Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
		}
	}

	[Fact]
	public void NoFailAfterAWinAndNoWinAfterAFail()
	{
		var game = Play();
		game.OnLevelWIn();
		game.OnLevelFail();
		Assert.False(UI.levelFail.activeSelf);
		Assert.Equal(GameState.gameCompleted, GameManager._gameState);
		game = Play();
		game.OnLevelFail();
		game.OnLevelWIn();
		Engine.Run(3.1f);
		Assert.False(game.finishCamera.activeSelf || UI.levelComplete.activeSelf);
		Assert.Equal(GameState.gameFailed, GameManager._gameState);
	}

	[Fact]
	public void PauseAndResume()
	{
		var game = Play();
		game.OnLevelPause();
		Assert.True(UI.levelPause.activeSelf && !UI.playArea.activeSelf);
		Assert.Equal(0, Time.timeScale);
		// OnLevelFailClose is expected to close the pause panel too and restore time scale 1.
		game.OnLevelFailClose();
		Assert.True(!UI.levelPause.activeSelf && UI.playArea.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LeaveForTheMenu()
	{
		// Retry, Next and Upgrade are each expected to go to MainMenu through the Loading scene,
		// whose load unloads the level and clears GameManager._manager.
		foreach (var press in new Action<GameManager>[] { game => UI.levelFail.GetComponent<LevelFail>().OnRetryClick(),
			game => UI.levelComplete.GetComponent<LevelComplete>().OnNextClick(), game => game.OpenUpgrade() })
		{
			var game = Play();
			Loading.levelname = null;
			Application.loadedLevelName = "";
			press(game);
			Assert.Equal("MainMenu", Loading.levelname);
			Assert.Equal("Loading", Application.loadedLevelName);
			Assert.Null(GameManager._manager);
		}
	}

	[Fact]
	public void RingLevel()
	{
		var level = Play()._level1;
		var radar = RadarDisplay._instance.totalTargets;
		// The radar is expected to hold the target and then the first ring only.
		Assert.Equal(new[] { level._childObjects[0], level.triggers[0] }, radar);
		Assert.True(UI.popUp.activeSelf);
		Assert.Equal("Pass Through Rings", UI.popUpText.text);
		Assert.Equal(new[] { true, false, false }, level.triggers.Select(ring => ring.activeSelf));
		// Passing ring 0 plays the ring sound, shows ring 1 and adds it last to the radar.
		level.SetNextRing(0);
		Assert.True(Sounds.ringPassSound.isPlaying && level.triggers[1].activeSelf);
		Assert.Same(level.triggers[1], radar.Last());
		level.SetNextRing(2);
		Assert.Equal(3, radar.Count);
	}

	[Fact]
	public void BoxDrop()
	{
		var game = Play(3);
		// Boxes are expected to begin between 0.08 and 0.12 seconds after Drop and to number 5 by
		// 0.52, each 5 units below the flight.
		game.Drop();
		Engine.Run(0.08f);
		Assert.Empty(Named("Box(Clone)"));
		Engine.Run(0.04f);
		Assert.Single(Named("Box(Clone)"));
		Engine.Run(0.4f);
		Assert.Equal(5, Named("Box(Clone)").Length);
		var below = game._currentFlightGameObject.transform.position + new Vector3(0, -5, 0);
		Assert.All(Named("Box(Clone)"), box => Assert.Equal(below, box.transform.position));
	}

	[Fact]
	public void FireAndRescueDrops()
	{
		var game = Play(5);
		game.FireDrop();
		var below = game._currentFlightGameObject.transform.position + new Vector3(0, -5, 0);
		Assert.Equal(below, Named("WaterEffect(Clone)").Single().transform.position);
		game.RescueDrop();
		Engine.Run(0.52f);
		Assert.Equal(5, Named("Box(Clone)").Length);
	}

	[Fact]
	public void SavedProgress()
	{
		LevelScene.Load();
		// The values a load writes into empty preferences.
		Assert.Equal("1_0_0_0_0_0_0_0_0_0_", StaticVariables.unlockedFlights);
		Assert.Equal(1000, StaticVariables.totalScore);
		Assert.Equal(1, StaticVariables.unlockedLevels);
		Assert.Equal("false", StaticVariables.tutoShown);
		PlayerPrefs.SetInt("TotalScore", 1500);
		PlayerPrefs.SetString("TutorialShown", "true");
		LevelScene.Load();
		Assert.Equal(1500, StaticVariables.totalScore);
		Assert.Equal("true", StaticVariables.tutoShown);
	}

	[Fact]
	public void WingControls()
	{
		var wings = Play()._currentFlightGameObject.GetComponent<FlightsWingsController>();
		// Input is held for one frame; the expected angles are what that frame leaves on the
		// wings.
		FlightsWingsController.vertical = 0.5f;
		FlightsWingsController.horizontal = 1;
		Engine.Run(0.02f);
		FlightsWingsController.vertical = FlightsWingsController.horizontal = 0;
		Assert.Equal(new Vector3(20, 0, 0), wings.sideWings[1].transform.localEulerAngles);
		Assert.Equal(new Vector3(0, 20, 0), wings.backWings.transform.localEulerAngles);
		Assert.Equal(new Vector3(40, 0, 0), wings.backSideLeft.transform.localEulerAngles);
		Assert.Equal(new Vector3(-40, 0, 0), wings.backSideRight.transform.localEulerAngles);
	}

	[Fact]
	public void GunsFireOneBulletAPress()
	{
		Play();
		var gun = Object.FindObjectsOfType<Guns>().Single();
		// A 90-degree yaw turns forward (0, 0, 1) into (1, 0, 0), so the speed of 200 lands on x,
		// matched to three decimals because of float rounding.
		gun.transform.localEulerAngles = new Vector3(0, 90, 0);
		Engine.Click();
		Engine.Run(0.1f);
		var bullet = Named("Bullet(Clone)").Single();
		Assert.Equal(gun.transform.position, bullet.transform.position);
		Assert.Equal(gun.transform.forward * gun.speed, bullet.GetComponent<Rigidbody>().velocity);
		Assert.Equal(200, bullet.GetComponent<Rigidbody>().velocity.x, 3);
	}

	[Fact]
	public void SelfRemovalAfterSixSeconds()
	{
		Play();
		Engine.Click();
		Engine.Run(0.02f);
		var bullet = Named("Bullet(Clone)").Single();
		// The bullet is expected to be alive 5.9 seconds on and gone 0.2 seconds later.
		Engine.Run(5.9f);
		Assert.True(bullet);
		Engine.Run(0.2f);
		Assert.False(bullet);
	}

	[Fact]
	public void MovingAndRotatingScenery()
	{
		Play();
		var ship = Object.FindObjectsOfType<MovingAndRotatingObjects>().Single().transform;
		// The ship's path is checked at fixed times: still at the origin after 0.18 s, near 5 on
		// x, y and yaw 2.5 s later, and x back near 2.5 with yaw near 7.5 after 6.25 s more.
		Engine.Run(0.18f);
		Assert.Equal(Vector3.zero, ship.position);
		Engine.Run(2.5f);
		Assert.Equal(5, ship.position.x, 1);
		Assert.Equal(5, ship.position.y, 1);
		Assert.Equal(5, ship.localEulerAngles.y, 1);
		Engine.Run(6.25f);
		Assert.Equal(2.5, ship.position.x, 1);
		Assert.Equal(7.5, ship.localEulerAngles.y, 1);
	}

	[Fact]
	public void RandomSpawn()
	{
		Play();
		var bird = Named("Bird(Clone)").Single();
		Assert.InRange(bird.transform.position.x, -70, 70);
		Assert.InRange(bird.transform.position.y, -70, -50);
		Assert.Equal(60, bird.transform.position.z);
		// The bird is expected to be removed between 4.1 and 4.3 seconds after play resumes.
		Engine.Run(4.1f);
		Assert.True(bird);
		Engine.Run(0.2f);
		Assert.False(bird);
	}

	[Fact]
	public void PulsingButtonGoesOnWhileTimeIsStopped()
	{
		Play().OnLevelWIn();
		var button = Named("NextButton").Single().transform;
		// The Next button stays at normal scale for 3.9 s after the win; 2.2 s later time is
		// stopped, and over 30 frames its scale is expected to swing between 1 and about 1.1.
		Engine.Run(3.9f);
		Assert.Equal(Vector3.one, button.localScale);
		Engine.Run(2.2f);
		Assert.Equal(0, Time.timeScale);
		var scales = Enumerable.Range(0, 30).Select(i => { Engine.Run(0.02f); return button.localScale; }).ToList();
		Assert.InRange(scales.Max(s => s.x), 1.09f, 1.1001f);
		Assert.InRange(scales.Min(s => s.y), 1, 1.01f);
	}

	[Fact]
	public void CanvasWidth()
	{
		LevelScene.Load();
		Engine.Run(0.02f);
		Assert.Equal(new Vector2(800, 1422), UI.GetComponent<RectTransform>().sizeDelta);
	}
}
