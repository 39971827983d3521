/*
 * A static scene name; tests expect MainMenu here after leaving a level.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
	public static string levelname;
}
