// Stand-in for the ad service: it shows no ad and only logs the page that it is asked for.
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public enum PageType { InGame, LF, LC }

	public static AdManager instance;

	void OnEnable()
	{
		instance = this;
	}

	public void RunActions(PageType page, int level, int score)
	{
		Debug.Log("Ad page " + page);
	}
}
