using UnityEngine;

/// <summary>
/// Singleton that owns the main camera's zoom steps and pan limits; the pan limits are rebuilt only
/// in Start, from the screen aspect at that moment.
/// </summary>
public class CameraSettings : Singleton<CameraSettings>
{
    ///<summary> Can change position and zoom of camera</summary>
    public static bool canScroll;
    ///<summary> Currently orthographick size </summary>
    float currentOrthographicSize;
    ///<summary> Buffer for previous touch position</summary>
    Vector3 touchPosBuffer;
    ///<summary> Start position of z </summary>
    float currentPosZ;
    ///<summary> Set zoom count </summary>
    int zoomCount = 0;
    ///<summary> Size of gaps between group of cells </summary> 
    float[] gaps;
    ///<summary> Current aspect of the screen </summary>
    float currentAspect;
    ///<summary> Aspect at which the level is scrolled to the far right </summary>
    public static float newMaxScreenAspect = 2.1111f;
    ///<summary> Aspect at which the level is not scrolled </summary>
    public static float maxScreenAspect = 1.7778f;
    ///<summary> Level is now clipped on the right in minimum aspect </summary>
    public static float minScreenAspect = 1.3333f;

    ///<summary> Distance at high aspect</summary>
    const float maxDistanceHighAspect = 4.5f;
    ///<summary> Gap size at high aspect</summary>
    const float maxGapSizeHighAspect = 0.9f;
    ///<summary> Distance at low aspect</summary>
    const float maxDistanceLowAspect = 5.6f;
    ///<summary> Gap size at low aspect</summary>
    const float maxGapSizeLowAspect = 0.675f;
    ///<summary> Game Camera</summary>
    Camera gameCamera { get { return Camera.main; } }
    ///<summary> Zoom value per scroll</summary>
    const float zoomOutValue = 0.5f;
    ///<summary> Minimum inscreased value per scroll</summary>
    float minValueIncreased = 2.5f;
    ///<summary> Multiplier for move per scroll</summary>
    float multipleValue = 0.01f;
    ///<summary> 0.7f edge offset</summary>
    float edgeOffset = 0.7f;
    ///<summary> Zoom in attempts </summary>
    int maxZoomCount = 5;
    ///<summary> Where the screen was last pressed </summary>
    public Vector3 mousePosition { get; private set; }
    ///<summary> Start method </summary>
    void Start()
    {
        // The starting size is the fully zoomed-out reference; the vertical limits and the scroll
        // check compare against it.
        currentOrthographicSize = gameCamera.orthographicSize;
        // Z is kept so that every later repositioning leaves the camera's depth unchanged.
        currentPosZ = this.gameCamera.transform.localPosition.z;
        canScroll = true;
        SetMaxPositionX();
        // Runs after SetMaxPositionX because it reads the currentAspect set there.
        TryToMoveCamera();
    }

    ///<summary> Screen aspect relative to the maximum aspect </summary>
    public static float GetAspectRange()
    {
        // Gives 1 at 16:9 and less than 1 on narrower screens; for example 4:3 gives about 0.75.
        return (float)Screen.width / (float)Screen.height / maxScreenAspect;
    }

    ///<summary> Screen nearer 4:3 than 16:9 </summary>
    public bool IsScreenAspectLow()
    {
        return (float)Screen.width / (float)Screen.height < (minScreenAspect + maxScreenAspect) / 2f;
    }

    ///<summary> Check the camera's position in the work area</summary>
    void StopCamera()
    {
        // Clamps in local space, so the parent shift from TryToMoveCamera does not move these
        // limits.
        if (this.gameCamera.transform.localPosition.x <= 0)
        {
            // gaps[0] is the smallest limit, used at one zoom step; each further step widens the
            // range.
            float limitToRight = gaps[zoomCount - 1];
            if (this.gameCamera.transform.localPosition.x < limitToRight * -1)
            {
                ReturnCamera(limitToRight * -1, this.gameCamera.transform.localPosition.y);
            }
        }

        if (this.gameCamera.transform.localPosition.x > 0)
        {
            float limitToLeft = gaps[zoomCount - 1];
            if (this.gameCamera.transform.localPosition.x > limitToLeft)
            {
                ReturnCamera(limitToLeft, this.gameCamera.transform.localPosition.y);
            }
        }

        if (this.gameCamera.transform.localPosition.y < 0)
        {
            // Each zoom step shrinks the size by 0.5, so at two steps the vertical limit is 1.0 +
            // 0.7 = 1.7 either way.
            float limitToTop = (currentOrthographicSize - gameCamera.orthographicSize) * -1 - edgeOffset;
            if (this.gameCamera.transform.localPosition.y < limitToTop)
            {
                ReturnCamera(this.gameCamera.transform.localPosition.x, limitToTop);
            }
        }
        if (this.gameCamera.transform.localPosition.y > 0)
        {
            float limitToBot = currentOrthographicSize - gameCamera.orthographicSize + edgeOffset;
            if (this.gameCamera.transform.localPosition.y > limitToBot)
            {
                ReturnCamera(this.gameCamera.transform.localPosition.x, limitToBot);
            }
        }
    }

    ///<summary> Set maximum position camera along X-axis</summary>
    void SetMaxPositionX()
    {
        // Interpolates the horizontal limits between 4:3 (low) and 16:9 (high).
        currentAspect = (float)Screen.width / (float)Screen.height;

        float aspectRange = maxScreenAspect - minScreenAspect;

        float aspectFreeDelta = currentAspect - minScreenAspect;

        // Gives 0 at 16:9 and 1 at 4:3. Wider screens give a negative value, which extrapolates
        // past the high-aspect constants.
        float ratioRelative = 1 - aspectFreeDelta / aspectRange;

        // At 16:9 this gives distance 4.5 and gap 0.9, so gaps = [0.9, 1.8, 2.7, 3.6, 4.5]. At 4:3
        // it gives 5.6 and 0.675, so gaps = [2.9, 3.575, 4.25, 4.925, 5.6].
        float distance = maxDistanceHighAspect + ratioRelative * (maxDistanceLowAspect - maxDistanceHighAspect);

        float gapSize = maxGapSizeHighAspect - ratioRelative * (maxGapSizeHighAspect - maxGapSizeLowAspect);

        gaps = new float[maxZoomCount];
        for (int i = 0; i < maxZoomCount; i++)
        {
            // Filled from the end, so the index grows with the zoom level and the deepest zoom
            // gets the full distance.
            gaps[maxZoomCount - i - 1] = distance - gapSize * i;
        }
    }

    void ReturnCamera(float x, float y)
    {
        gameCamera.transform.localPosition = new Vector3(x, y, currentPosZ);
    }

    ///<summary> zoom camera in, - zoomOutValue</summary>
    public void ZoomIn()
    {
        if (zoomCount < maxZoomCount)
        {
            // Five steps of 0.5 take the size 2.5 below the start; the vertical limits grow by the
            // same amount.
            gameCamera.orthographicSize -= zoomOutValue;
            zoomCount++;
            if (zoomCount == 1)
            {
                StopCamera();
            }
            AnalyticsEvents.EventsManagerMethods.OnZoomButtonWasClicked();                   
        }
    }

    ///<summary> zoom camera out, + zoomOutValue</summary>
    public void ZoomOut()
    {
        if (zoomCount > 0)
        {
            gameCamera.orthographicSize += zoomOutValue;
            zoomCount--;
            if (zoomCount == 0)
            {
                // Back at the start size the camera is re-centred, since no panning is allowed at
                // that zoom.
                CenterCamera();
            }
            else
            {
                StopCamera();
            }
            AnalyticsEvents.EventsManagerMethods.OnZoomButtonWasClicked();
        }
    }

    ///<summary> center camera </summary>
    void CenterCamera()
    {
        this.gameCamera.transform.localPosition = new Vector3(0, 0, currentPosZ);
    }

    ///<summary> Update is called once per frame </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            mousePosition = Input.mousePosition;
        }
        ScrollScreen();
    }

    void ScrollScreen()
    {
        // Panning works only while zoomed in, which is when the size differs from the start size.
        if (canScroll && gameCamera.orthographicSize != currentOrthographicSize)
        {
            // Arrow keys move the camera 0.05 per frame, and only in the Windows editor.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                float speed = 5f;
                if (Input.GetKey(KeyCode.UpArrow))
                {
                    this.gameCamera.transform.localPosition += new Vector3(0, speed * multipleValue, 0);
                }
                else if (Input.GetKey(KeyCode.RightArrow))
                {
                    this.gameCamera.transform.localPosition += new Vector3(speed * multipleValue, 0, 0);
                }
                else if (Input.GetKey(KeyCode.DownArrow))
                {
                    this.gameCamera.transform.localPosition += new Vector3(0, speed * multipleValue, 0) * -1;
                }
                else if (Input.GetKey(KeyCode.LeftArrow))
                {
                    this.gameCamera.transform.localPosition += new Vector3(speed * multipleValue, 0, 0) * -1;
                }
                StopCamera();
            }
            if (Input.touchCount > 0)
            {
                Touch touchZero = Input.touches[0];

                if (touchZero.phase == TouchPhase.Moved)
                {
                    float touchPosDelta = (new Vector3(0, touchZero.position.y, 0) - new Vector3(0, touchPosBuffer.y, 0)).magnitude;
                    // Finger moves of 2.5 pixels or less in a frame are ignored as jitter.
                    if (touchPosDelta > minValueIncreased)
                    {
                        float sign = Mathf.Sign(touchZero.position.y - touchPosBuffer.y);
                        if (sign != 0)
                        {
                            // The camera moves against the finger, so dragging up moves the view
                            // down; one pixel moves it 0.01 units.
                            this.gameCamera.transform.localPosition += new Vector3(0, touchPosDelta * multipleValue, 0) * (sign > 0 ? -1 : 1);
                        }
                    }

                    float touchPosDeltaX = (new Vector3(touchZero.position.x, 0, 0) - new Vector3(touchPosBuffer.x, 0, 0)).magnitude;
                    if (touchPosDeltaX > minValueIncreased)
                    {
                        float signX = Mathf.Sign(touchZero.position.x - touchPosBuffer.x);
                        if (signX != 0)
                        {
                            this.gameCamera.transform.localPosition += new Vector3(touchPosDeltaX * multipleValue, 0, 0) * (signX > 0 ? -1 : 1);
                        }
                    }
                    // Clamping right after moving keeps the camera inside the limits before the
                    // frame renders.
                    StopCamera();
                }
                // The buffer is updated in every phase, including Began, so the first Moved delta
                // is measured from where the touch started.
                touchPosBuffer = touchZero.position;
            }
        }
    }

    ///<summary> try to move camera to the right </summary>
    void TryToMoveCamera()
    {

        if (currentAspect > maxScreenAspect)
        {
            float maximumShiftCameraX = -1.5445f;
            // Gives 0 at 16:9 and 1 at about 19:9, which is the full -1.5445 shift. Wider screens
            // shift further.
            float shiftRelativeAspect = (currentAspect - maxScreenAspect) / (newMaxScreenAspect - maxScreenAspect);

            // Moves the parent rather than the camera, so centring and clamping in local space
            // stay relative to the shifted origin.
            this.gameCamera.transform.parent.position += new Vector3(maximumShiftCameraX * shiftRelativeAspect, 0, 0);
        }
    }
}
