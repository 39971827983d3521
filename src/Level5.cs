/*
 * Registers with GameManager at Start; a fire drop places the water effect 5 units below the
 * current flight, and a rescue drop calls SetBox.
 */
using UnityEngine;

//Rescue level
public class Level5 : MonoBehaviour {

	void Start () 
	{
		GameManager._manager._level5=this;
	}

	public void FireDropClicked()
	{
		Instantiate(GameManager._manager.waterEffect,GameManager._manager._currentFlightGameObject.transform.position+new Vector3(0,-5f,0),Quaternion.identity);
	}

	public void RescueDropClicked()
	{
		GameManager._manager.SetBox();
	}
}
