/*
 * Each frame, sets the wing parts' local rotations from the static horizontal and vertical values,
 * which all instances share.
 */
using UnityEngine;

public class FlightsWingsController : MonoBehaviour {

	public GameObject[] sideWings;
	public GameObject backWings;
	public GameObject backSideLeft;
	public GameObject backSideRight;
	
	public static  float horizontal,vertical;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		for(int i=0;i<sideWings.Length;i++)
		{
			// The angle is set rather than added, so a vertical of 0.5 always gives 20 degrees.
			sideWings[i].transform.localEulerAngles=new Vector3(vertical*40,0,0);

		}

		backWings.transform.localEulerAngles=new Vector3(0,horizontal*20,0);

		backSideLeft.transform.localEulerAngles=new Vector3(horizontal*40,0,0);

		// The back side parts turn opposite ways: a horizontal of 1 gives +40 and -40.
		backSideRight.transform.localEulerAngles=new Vector3(horizontal*-40,0,0);

	}
}
