/*
 * Turns the object about its local Z axis by -1.25 degrees every frame.
 */
using UnityEngine;

public class AnimationRotation : MonoBehaviour
{
	private void Update()
    {
        var rotation = new Vector3 (0f, 0f, -1.25f);
        transform.localEulerAngles += rotation;
    }
}
