/*
 * Disables vertical sync so the 60 fps target can take effect.
 */
using UnityEngine;

public class FPSInit : MonoBehaviour {

    void Start()
    {
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
    }
}
