/*
 * Sizes its RectTransform to width 800, with a height that keeps the screen's aspect ratio.
 */
using UnityEngine;

public class ScreenWidth : MonoBehaviour {

   void Start () {
		// Integer arithmetic applies here: a 1920x1080 screen gives 1080*800/1920 = 450.
		GetComponent<RectTransform>().sizeDelta=new Vector2(800,Screen.height*800/Screen.width);
    }
}
