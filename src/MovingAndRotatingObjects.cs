/*
 * Starts looping iTween motions once at Start, chosen by inspector flags: a back-and-forth shift
 * by extraValue along x, y or both, a repeating spin about y, or a mix, each after delay seconds.
 */
using UnityEngine;

public class MovingAndRotatingObjects : MonoBehaviour {

    public bool moving;
    public bool rotating;

    public bool sides;
    public bool top;
    public float extraValue;
    public float delay;

	// Use this for initialization
	void Start () {

        if(moving){
            if(sides){
                iTween.MoveAdd(this.gameObject, iTween.Hash("x", extraValue, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "time", 5, "delay", delay));
            }
            if(top){
                iTween.MoveAdd(this.gameObject, iTween.Hash("y", extraValue, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "time", 5, "delay", delay));
            }
        }
        if(rotating){
            // This uses loop rather than pingPong, so the turn of extraValue degrees every 5
            // seconds repeats in one direction instead of reversing; e.g. 90 gives a quarter turn
            // per cycle.
            iTween.RotateAdd(this.gameObject, iTween.Hash("y", extraValue, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop, "time", 5,"delay",delay));
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

  

}
