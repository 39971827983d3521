using UnityEngine;

//Stars and ring level
public class Level4 : MonoBehaviour {
}
