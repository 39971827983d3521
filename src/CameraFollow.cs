/*
 * Holds the follow camera's distance and height offset values only.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	public float distance;
	public float yOffset;
}
