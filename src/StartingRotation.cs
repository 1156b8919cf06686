/*
 * Gives the object a random Z rotation from 0 to 360 degrees once, at start.
 */
using UnityEngine;

public class StartingRotation : MonoBehaviour {
    
    void Start() {
        transform.localEulerAngles = new Vector3(0, 0, UnityEngine.Random.Range(0f, 360f));
    }
}
