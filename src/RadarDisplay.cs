/*
 * Registers the first enabled radar as _instance, cleared on disable; totalTargets is the radar's
 * target list.
 */
using UnityEngine;
using System.Collections.Generic;

public class RadarDisplay : MonoBehaviour
{
	public static RadarDisplay _instance=null;
	public List<GameObject> totalTargets=new List<GameObject>();

	void OnEnable()
	{
		if(_instance==null)
		{
			_instance=this;
		}
	}

	void OnDisable()
	{
		if(_instance!=null)
		{
			_instance=null;
		}
	}
}
