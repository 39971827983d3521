/*
 * Per-level data indexed from zero: level n at n - 1.
 */
using UnityEngine;

public class LevelsManager : MonoBehaviour
{
	public int[] levelCompletingTimes;
	public GameObject[] allLevls;
}
