using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelComplete : MonoBehaviour {
	
	public GameObject particleCamera;
	
	public static bool fromLevelComplete;
	
	public static LevelComplete instance;


	public Text startsCollectedTxt, levelScoreTxt, totalScoreTxt, overallCoins;
	
	/// <summary>
	/// Set on every enable, while Awake resets it, so the flag is true only after this screen has
	/// been shown.
	/// </summary>
	void OnEnable()
	{
		fromLevelComplete=true;
	}
	
	void Awake()
	{
		instance=this;
		
		fromLevelComplete=false;
		
	}
	
	// Use this for initialization
	void Start () 
	{
		
	}

	public void CallAllAnimatins()
	{
		// Level score plus stars plus half the level score; level 100 and 3 stars gives 100+3+50 =
		// 153.
		int levelScore = GameManager._manager.levelScore+GameManager._manager.starsScore ;
		levelScore = levelScore + GameManager._manager.levelScore / 2;

		UIManager._uiManager.levelScoreVal.text = levelScore.ToString ();

		// Added once per call, so calling this twice for the same win counts the coins twice.
		StaticVariables.totalScore += levelScore;
		
		PlayerPrefs.SetInt("TotalScore",StaticVariables.totalScore);

		SetLevelUnlock ();


		startsCollectedTxt.text = GameManager._manager.starsScore.ToString ();
		levelScoreTxt.text = levelScore.ToString ();//current level finished coins
		totalScoreTxt.text = StaticVariables.totalScore.ToString ();//previous plus current coins 
		overallCoins.text = StaticVariables.totalScore.ToString ();


		// Freezes time three real seconds later so the completion animations can play first.
		Invoke ("After1", 3);
	}

	void After1()
	{
		Time.timeScale = 0;
	}
	
	
	private IEnumerator SetText(int number)
	{
		for(int i=0;i<number;i++)
		{
			yield return new WaitForSeconds(0.02f);
			UIManager._uiManager.levelScoreVal.text=number.ToString();
		}
	}
	
	private void SetLevelUnlock()
	{
		// Only winning the last unlocked level unlocks the next, capped at 15 so the saved unlocked
		// count never goes past the last level.
		if(StaticVariables.unlockedLevels < 15 && StaticVariables.selectedLevel == StaticVariables.unlockedLevels)
		{
			StaticVariables.unlockedLevels++;

			print("UnlockedLevelsCount"+StaticVariables.unlockedLevels);
			
			PlayerPrefs.SetInt("UnlockedLevels",StaticVariables.unlockedLevels);
		}

		// This level's stars are added to the saved total.
		StaticVariables.totalStars += GameManager._manager.starsScore;
		
		PlayerPrefs.SetInt("TotalStars",StaticVariables.totalStars);
		
	}
	
	public void OnNextClick()
	{
		Loading.levelname = "MainMenu";
		Application.LoadLevel("Loading");
	}

}
