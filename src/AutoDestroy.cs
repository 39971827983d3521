/*
 * Destroys its own game object six seconds after the component starts, through a delayed method
 * call.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour
{
    void Start()
    {
        Invoke("After", 6);
    }

    void After()
    {
        Destroy(gameObject);
    }
}
