/*
 * Turns the object 1.25 degrees about its z axis every rendered frame.
 */
using UnityEngine;

public class AnimacjaObrotu : MonoBehaviour
{
    private void Update()
    {
        // No deltaTime scaling, so the spin speed follows the frame rate.
        transform.localEulerAngles += new Vector3(0, 0, -1.25f);
    }
}
