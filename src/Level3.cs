/*
 * Registers with GameManager at Start and forwards ReachedTrigger to SetBox.
 */
using UnityEngine;

//Box drop level
public class Level3 : MonoBehaviour {

	void Start () 
	{
		GameManager._manager._level3=this;
	}

	public void ReachedTrigger()
	{
		GameManager._manager.SetBox();
	}
}
