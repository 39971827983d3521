using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test loads the example's scene and drives it as the buttons and the frame loop would.
public class JobTests
{
	readonly StringWriter log = new StringWriter();

	public JobTests()
	{
		Console.SetError(log);
		PlayerPrefs.DeleteAll();
	}

	// A player who has seen the tutorial, at the start of a level.
	static GameManager Load(int level = 1, int flight = 1)
	{
		LevelScene.Load();
		PlayerPrefs.SetString("TutorialShown", "true");
		return LevelScene.Load(level, flight);
	}

	[Fact]
	public void StartALevel()
	{
		var game = Load(6, 2);
		Engine.Run(0.78f);
		var sounds = SoundsManager._soundManager;
		Assert.Same(game.flights[1].transform, game._currentFlightGameObject.transform.parent);
		Assert.Equal("Flight2(Clone)", game._currentFlightGameObject.name);
		Assert.Equal(25, Camera.main.GetComponent<CameraFollow>().distance);
		Assert.Equal(11, Camera.main.GetComponent<CameraFollow>().yOffset);
		Assert.True(game._levelsManager.allLevls[5].activeSelf);
		Assert.Same(game.flightPositions[5].transform, game.flightParent.transform.parent);
		Assert.Equal(90, game.gameCompletingTime);
		Assert.True(sounds.voiceOnStart.isPlaying && !sounds.menuSound.isPlaying);
		Assert.True(UIManager._uiManager.gearDown.activeSelf && !UIManager._uiManager.gearUp.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Engine.Run(0.04f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(game.levelInfoOnStart.activeSelf);
		Assert.Equal("Pass Through All Rings\nIn Radar", game.levelInfoOnStart.GetComponent<LevelInfoOnStartGame>().textField.text);
	}
}
