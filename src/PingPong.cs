/*
 * Each time the object is enabled, waits startAfter seconds, then scales it by X and Y and back,
 * forever.
 */
using UnityEngine;

public class PingPong : MonoBehaviour {
	public iTween.EaseType effectType;
	public float X=1.1f;
	public float Y=1.1f;
	public float time=0.3f;
	public float startAfter=1.0f;
	// Use this for initialization
	void OnEnable () {
		Invoke ("PingPongAnim", startAfter);
	}
	
	void PingPongAnim(){
		// ignoretimescale keeps the pulse running while Time.timeScale is zero.
		iTween.ScaleBy(gameObject,iTween.Hash("x",X,"y",Y,"time",time,"loopType",iTween.LoopType.pingPong,"ignoretimescale",true,"islocal",true,"easeType",effectType));
	}
}
