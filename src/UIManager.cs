using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
	public static UIManager _uiManager=null;
	public GameObject levelFail;
	public GameObject levelComplete;
	public GameObject levelPause;
	public GameObject playArea;
	public Text levelScoreVal;
	public GameObject popUp;
	public Text popUpText;
	//Landing gear button pictures
	public GameObject gearUp;
	public GameObject gearDown;

	void OnEnable()
	{
		if(_uiManager==null)
		{
			_uiManager=this;
		}
	}

	void OnDisable()
	{
		if(_uiManager!=null)
		{
			_uiManager=null;
		}
	}

	public void ShowPopUp(string text, bool show)
	{
		popUpText.text=text;
		popUp.SetActive(show);
	}

	//Gear down on the ground, gear up when the level starts in the air
	public void ChangeLandingGearTexture()
	{
		gearUp.SetActive(GameManager._manager.startInAir);
		gearDown.SetActive(!GameManager._manager.startInAir);
	}
}
