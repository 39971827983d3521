/*
 * Registers this flight with the shared GameManager when it is enabled. It also copies its camera
 * distance and height offset onto the main camera's follow component.
 */
using UnityEngine;

public class FlightProperties : MonoBehaviour {

	public Flight _flightProperties;

	private CameraFollow _cameraFollow;

	public GameObject trailRenderes;
	public GameObject particleEffect;

	void OnEnable()
	{
		_flightProperties.airEffect=particleEffect;
		
		GameManager._manager._currentFlight=_flightProperties;

		GameManager._manager._currentFlightGameObject=this.gameObject;

		GameManager._manager.trailRendereObjs =trailRenderes;

		// This needs a CameraFollow component on the main camera, and the lookup runs again on
		// every enable.
		_cameraFollow = Camera.main.GetComponent<CameraFollow>();

		_cameraFollow.distance=_flightProperties.cameraDistance;

		_cameraFollow.yOffset=_flightProperties.Yoffset;
	}


}
