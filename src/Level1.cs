using UnityEngine;

public class Level1 : MonoBehaviour {

	public GameObject[] triggers;
	public GameObject[] _childObjects;
	int i;

	// Use this for initialization
	void Start () 
	{
		// Every child target is shown on radar from the start.
		for(int k=0;k<_childObjects.Length;k++)
		{
			RadarDisplay._instance.totalTargets.Add(_childObjects[k].gameObject);
		}
		for(int k=0;k<triggers.Length;k++)
		{
			// Triggers are renamed to their index so a ring can report its own number.
			triggers[k].name = k.ToString();
		}
		// Only the first ring starts active; the rest are revealed one by one.
		for(int i=1;i<triggers.Length;i++)
		{
			triggers[i].SetActive(false);
		}

		GameManager._manager._level1=this;
		RadarDisplay._instance.totalTargets.Add(triggers[0].gameObject);

		After ();
	}

	void After()
	{
		UIManager._uiManager.ShowPopUp("Pass Through Rings", true);
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	public void SetNextRing(int number)
	{
		Debug.Log ("count : " + number + " length : " + triggers.Length);
		// Only a ring before the last has a next ring to show.
		if(number<triggers.Length-1)
		{
			SoundsManager._soundManager.PlaySound2(SoundsManager._soundManager.ringPassSound);
			
			triggers[number+1].SetActive(true);
			Debug.Log("activa 111");
			RadarDisplay._instance.totalTargets.Add(triggers[number+1].gameObject);
			Debug.Log("activa 22222");

		}
		
	}
}
