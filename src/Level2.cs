using UnityEngine;

//Landing level
public class Level2 : MonoBehaviour {
}
