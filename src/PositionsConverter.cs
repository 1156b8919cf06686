/*
 * Converts between screen and world space with the main camera, which is looked up lazily and
 * cached in a static field. GetMousePosition instead returns a stored position from the
 * CameraSettings singleton.
 */
using UnityEngine;

public static class PositionsConverter
{
    private static Camera mainCamera;

    private static Camera GetCamera()
    {
        // Unity's null check is also true for a destroyed camera, so a new main camera is fetched
        // again.
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
        }

        if (mainCamera == null)
        {
            Debug.LogError("There is no main camera in scene!!");
        }

        return mainCamera;
    }

    public static Vector3 ConvertCurrentPointerPositionToWorldPosition()
    {
        return GetCamera().ScreenToWorldPoint(Input.mousePosition);
    }

    public static Vector3 ConvertCurrentWorldPositionToScreenPosition(this Vector3 worldPosition)
    {
        return GetCamera().WorldToScreenPoint(worldPosition);
    }

    public static Vector3 GetMousePosition()
    {
        return Singleton<CameraSettings>.Instance.mousePosition;
    }
}
