/*
 * Stops the screen from sleeping while this component exists.
 */
using UnityEngine;

public class DisableLockingScreen : MonoBehaviour
{

    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
}
