using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour
{
	public static GameManager _manager=null;
	public int flightNumber;
	public int levelNumber;
	public Flight _currentFlight;
	public GameObject _currentFlightGameObject;
	
	public static FlightState _flightState;
	public static GameState _gameState;
	public float distancefromEarth;
	public float flightSpeed;
	public GameObject[] flights;
	public GameObject[] flightsPrefab;
	public GameObject[] flightPositions;

	public GameObject landingGearTrigger;
	public GameObject blastParticle;
	public GameObject smokeParticle;
	public GameObject finishCamera;
	public GameObject flightParent;
	public GameObject ringCollectParticle;
	public GameObject starCollectParticle;
	public GameObject waterEffect;
	public GameObject boostCollectParticle;
	
	private int selectedFlight;
	private int selectedLevel;
	
	public bool startInAir;

	
	public Level1 _level1;
	public Level2 _level2;
	public Level3 _level3;
	public Level4 _level4;
	public Level5 _level5;
	
	public LevelsManager _levelsManager;
	public int levelScore;

	public TutorialManager _tutoManager;

	public GameObject trailRendereObjs;
	
	public GameObject boxesPrefab;
	
	public GameObject levelInfoOnStart;
	
	public GameObject starParticlePos;
	public GameObject ringParticlePos;
	public GameObject boostParticelPos;

	public int targetDrops;

	public int starsScore;

	public int gameCompletingTime;

	private float currentGameTime;

	public float runningGameTime;

	public static int startCollected;

	public Material[] skyboxMaterial;

	void OnEnable()
	{
		if(_manager==null)
		{
			_manager=this;
		}
		
	}
	
	void OnDisable()
	{
		if(_manager!=null)
		{
			_manager=null;
		}
		
	}

	// Use this for initialization
	void Start ()
	{

		if (Menu.cameFromMenu == false) {
			StaticVariables.selectedFlight = flightNumber - 1;
			StaticVariables.selectedLevel = levelNumber;
			Debug.Log ("playing direct : ???? " + Menu.cameFromMenu);
		}

		Debug.Log ("came to ingame from menu ???? " + Menu.cameFromMenu);
		levelInfoOnStart.SetActive (false);

		UIManager._uiManager.ChangeLandingGearTexture ();

		_tutoManager = GetComponent<TutorialManager> ();

		_gameState = GameState.gamePlaying;

		starsScore = 0;

		SetFlight ();

		levelScore = StaticVariables.currentLevelScore;

		SoundsManager._soundManager.StopSound (SoundsManager._soundManager.menuSound);
		SoundsManager._soundManager.PlaySound2 (SoundsManager._soundManager.voiceOnStart);

		Invoke ("AfterStart", 0.8f);

		currentGameTime = Time.time;

		gameCompletingTime = _levelsManager.levelCompletingTimes [StaticVariables.selectedLevel-1];


		if(AdManager.instance)
		{
			AdManager.instance.RunActions(AdManager.PageType.InGame, 1, 0);
		}


	}
	
	void AfterStart()
	{
		if (_level5 == null) {
			if (StaticVariables.tutoShown != "false") {
				levelInfoOnStart.SetActive (true);
			}
			Time.timeScale = 0;
		}
	}
	//Sets the flight initialy when level starts
	void SetFlight()
	{
		selectedFlight=StaticVariables.selectedFlight;
		selectedLevel=StaticVariables.selectedLevel-1;
		
		GameObject flight=Instantiate(flightsPrefab[selectedFlight]) as GameObject;
		
		flight.transform.parent=flights[selectedFlight].gameObject.transform;
		
		flight.transform.localPosition=Vector3.zero;
		
		flight.transform.localEulerAngles=Vector3.zero;
		
		flight.gameObject.SetActive(true);
		
		selectedLevel=(selectedLevel<0)?0:selectedLevel;
		
		_levelsManager.allLevls[selectedLevel].SetActive(true);
		
		
		flightParent.transform.parent=flightPositions[selectedLevel].transform;
		
		flightParent.transform.localPosition=Vector3.zero;
		
		flightParent.transform.localEulerAngles=Vector3.zero;
		
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (_gameState == GameState.gameCompleted || _gameState==GameState.gameFailed) {
						return;
				} 

		runningGameTime = gameCompletingTime - (Time.time - currentGameTime);

	    if(gameCompletingTime <=(Time.time - currentGameTime))
		{

			UIManager._uiManager.levelFail.GetComponent<LevelFail>().crashed.SetActive(false);

			if (_gameState!=GameState.gameCompleted) 
			{
				_gameState = GameState.gameFailed;
				
				SoundsManager._soundManager.PlaySound2(SoundsManager._soundManager.failVoice);
				Invoke ("AfterFail", 4);
				UIManager._uiManager.levelFail.SetActive (true);
				UIManager._uiManager.playArea.SetActive (false);
			}
			
		}

	}
	
	public void OnLevelWIn()
	{
		if (_gameState != GameState.gameFailed) {

						_gameState = GameState.gameCompleted;

						finishCamera.SetActive (true);

						Invoke ("WinSound", 1);
				}
	}

	void WinSound()
	{
		SoundsManager._soundManager.PlaySound2 (SoundsManager._soundManager.completeVoice);
					
		Invoke ("AfterWin", 2);
	}

	public void OnLevelPause()
	{
		UIManager._uiManager.levelPause.SetActive (true);
		
		UIManager._uiManager.playArea.SetActive (false);
		
		Time.timeScale = 0;
		
	}

	public void OnLevelFail()
	{
		if (_gameState != GameState.gameCompleted) {

				_gameState = GameState.gameFailed;
			
				SoundsManager._soundManager.PlaySound2(SoundsManager._soundManager.failVoice);
					
					Invoke ("AfterFail", 4);
					UIManager._uiManager.levelFail.SetActive (true);
					UIManager._uiManager.playArea.SetActive (false);


				
				if(AdManager.instance)
				{
					AdManager.instance.RunActions(AdManager.PageType.LF, 1, 0);
				}

				UIManager._uiManager.levelFail.GetComponent<LevelFail>().timeUp.SetActive (false);
	
		}
	}
	
	public void OnLevelFailClose()
	{
		UIManager._uiManager.levelPause.SetActive (false);
		
		UIManager._uiManager.playArea.SetActive (true);
		
		Time.timeScale = 1;
		
	}
	
	void AfterWin()
	{
		
		UIManager._uiManager.levelComplete.SetActive(true);
		
		UIManager._uiManager.playArea.SetActive (false);

		finishCamera.SetActive (false);

		_gameState = GameState.gameCompleted;

		UIManager._uiManager.levelComplete.GetComponent<LevelComplete>().CallAllAnimatins();

		SoundsManager._soundManager.PlaySound2(SoundsManager._soundManager.levelComplete);


		if (AdManager.instance) {
						AdManager.instance.RunActions (AdManager.PageType.LC, StaticVariables.selectedLevel, levelScore);
				}


				
		#if UNITY_ANDROID

		if (StaticVariables.unlockedLevels != 15)
		{
		if(StaticVariables.selectedLevel==3 || StaticVariables.selectedLevel==6 || StaticVariables.selectedLevel==9 ||StaticVariables.selectedLevel==14)
		{
			Debug.Log("Native For UnLock_Levls");
		}
		}
		
		if (StaticVariables.unlockedFlights != "1_1_1_1_1_1_1_1_1_1_")
		{
		if(StaticVariables.selectedLevel==4 || StaticVariables.selectedLevel==7 || StaticVariables.selectedLevel==11 || StaticVariables.selectedLevel==15 || StaticVariables.selectedLevel==19 ||StaticVariables.selectedLevel==23)
		{
			Debug.Log("Native For UnLock_Flights");
		}
		}

		#endif
	 	
	}
	
	void AfterFail()
	{	
		Time.timeScale=0;	
	}
	
	public void SetBox()
	{
		StartCoroutine ("SetBoxes");
	}
	
	IEnumerator SetBoxes()
	{
		for (int i = 0; i < 5; i++) 
		{
			
			yield return new WaitForSeconds(0.1f);
			
			Instantiate(boxesPrefab,_currentFlightGameObject.transform.position+new Vector3(0,-5f,0),Quaternion.identity);
			
		}
	}

	public void InfoOk()
	{
				SoundsManager._soundManager.PlaySound2 (SoundsManager._soundManager.helpSound);
				levelInfoOnStart.SetActive (false);
				Time.timeScale = 1;
		}

	//These functions to enable from the tutorial
	
	public void Drop()
	{
		
		_manager._level3.ReachedTrigger();
		
	}
	
	public void FireDrop()
	{
		
		_manager._level5.FireDropClicked();
		
	}
	
	public void RescueDrop()
	{
		
		_manager._level5.RescueDropClicked();
		
	}

	public void OpenUpgrade()
	{
		Loading.levelname = "MainMenu";
		Application.LoadLevel ("Loading");
	}

	public void NextTutorial()
	{
		SoundsManager._soundManager.PlaySound2(SoundsManager._soundManager.helpSound);
		Debug.Log ("Next tutorial:");
		_tutoManager.NextTuto ();
	}

}

[System.Serializable]
public class Flight
{
	public bool landingGear;
	public bool breaks;
	public GameObject airEffect;
	public float turnSpeed=10f;
	public float maxTurnLean=50f;
	public float maxTilt=50f;
	public float sensitivity=10f;
	public float forwardForce=1f;
	public float cameraDistance=25f;
	public float Yoffset=11f;
}
