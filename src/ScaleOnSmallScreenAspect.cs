/*
 * At start, sets this object's local scale from the scale field, but only when the camera settings
 * report a low screen aspect.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScaleOnSmallScreenAspect : MonoBehaviour
{
    public float scale;

    void Start()
    {
        if (!CameraSettings.Instance.IsScreenAspectLow())
        {
            return;
        }

        // The two-argument constructor sets z to 0, so a scale of 0.8 yields (0.8, 0.8, 0).
        Vector3 scaleVector = new Vector3(scale, scale);
        var rectTransform = GetComponent<RectTransform>();
        if (rectTransform != null)
        {
            rectTransform.localScale = scaleVector;
        }
        else
        {
            transform.localScale = scaleVector;
        }
    }
}
