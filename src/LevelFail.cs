/*
 * Drives the level-fail panel: enabling it sets fromLevelFail and shows the saved total score.
 * Retry loads the Loading scene with MainMenu as the target.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFail : MonoBehaviour {
	
	public GameObject timeUp;
	public GameObject crashed;
	
	public static bool fromLevelFail;
	
	public  static LevelFail instance;

	public Text totalCoinsTxt;
	
	// Use this for initialization
	void Awake () 
	{
		// Awake clears the flag, so only enabling the panel sets it.
		instance=this;
		
		fromLevelFail=false;
		
	}

	void OnEnable()
	{
		fromLevelFail=true;

		totalCoinsTxt.text = StaticVariables.totalScore.ToString ();
	}	
	
	void Start () {
	
	}
	
	public void OnRetryClick()
	{
		Loading.levelname = "MainMenu";
		Application.LoadLevel ("Loading");
	}
	
}
