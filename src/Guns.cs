/*
 * On each left mouse press, spawns a bullet here and pushes it forward once with an impulse scaled
 * by speed.
 */
using UnityEngine;

public class Guns : MonoBehaviour {

	public GameObject bullet;
	public float speed;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonDown(0))
		{
			GameObject _bullet=Instantiate(bullet,transform.position,Quaternion.identity)as GameObject;
			
			_bullet.GetComponent<Rigidbody>().AddForce(transform.forward*speed,ForceMode.Impulse);
		}
	}
}
