/*
 * Lets the player pan a 2D orthographic camera by dragging one finger and zoom it with two public
 * methods. Update turns finger movement into camera moves. Przybliz and Oddal change
 * orthographicSize. All three then call SprawdzCzyKameraNieWychylilaSieZbytDaleko, which keeps the
 * camera inside bounds that grow as the view zooms in. Awake stores the instance in the static
 * field A.
 */
using UnityEngine;
using UnityEngine.Analytics;



public class ZmianyUstawienKamery : MonoBehaviour
{
    /// <summary>
    /// The fully zoomed-out size. At this size Update does no panning and the clamp bounds shrink
    /// to nothing.
    /// </summary>
    private const float Przyblizenie = 5.15f;
    /// <summary>
    /// Set every frame a touch exists, in any phase, so the first Moved delta is measured from
    /// where the finger went down.
    /// </summary>
    private Vector2 lastPanPosition;
    public bool AktywnaKamera = true;
    public Camera kamera;


    /// <summary>
    /// Horizontal limit is (Przyblizenie - size) * 1.778 and vertical limit is that difference
    /// minus 0.4. For example, size 3.15 gives x within ±3.556 and y within ±1.6. Each correction
    /// also forces z to -10.
    /// </summary>
    private void SprawdzCzyKameraNieWychylilaSieZbytDaleko()
    {
        if (kamera.transform.position.x < 0f) //sprawdzamy czy kamera nie wychyliła się za daleko w lewa
        {
            float wylewo = (-1f) * ((Przyblizenie - kamera.orthographicSize) * 1.778f);
            if (kamera.transform.position.x < wylewo)
            {
                kamera.transform.position = new Vector3(wylewo, kamera.transform.position.y, -10);
            }
        }
        if (kamera.transform.position.x > 0f) //prawa
        {
            float wprawo = (Przyblizenie - kamera.orthographicSize) * 1.778f;
            if (kamera.transform.position.x > wprawo)
            {
                kamera.transform.position = new Vector3(wprawo, kamera.transform.position.y, -10);
            }
        }
        if (kamera.transform.position.y < 0f) //w dol
        {
            // At size 5.15 both vertical limits become -0.4, so any nonzero y ends at -0.4.
            float wdol = ( (-1f) * (Przyblizenie - kamera.orthographicSize)) - 0.4f;
            if (kamera.transform.position.y < wdol)
            {
                kamera.transform.position = new Vector3(kamera.transform.position.x, wdol, -10);
            }
        }
        if (kamera.transform.position.y > 0f) //w gore
        {
            float wgore = Przyblizenie - kamera.orthographicSize - 0.4f;
            if (kamera.transform.position.y > wgore)
            {
                kamera.transform.position = new Vector3(kamera.transform.position.x, wgore, -10);
            }
        }
    }


    private void Update()
    {
        if (Input.touchCount > 0 && AktywnaKamera == true && kamera.orthographicSize != Przyblizenie)
        {
            Touch touch = Input.touches[0]; // pobieramy punkty dotyku(gdzie palec dotykal)

            if (touch.phase == TouchPhase.Moved) // sprawdzamy czy palec sie przesunal
            {
                //poruszanie kamery w gore i w dol
                float deltaMagnitudeDiffY = (new Vector3(0, touch.position.y, 0) - new Vector3(0, lastPanPosition.y, 0)).magnitude;  //sprawdzamy wartosc o jaka sie palec przesunal
                // The camera moves opposite to the finger by pixels / 100. Dragging up 50 pixels
                // lowers the camera by 0.5 units.
                float moc = Mathf.Sign(touch.position.y - lastPanPosition.y);   //sprawdzamy w ktora strone palec sie przesunal
                // Moves of 2.5 pixels or less per axis are ignored, and each axis is tested
                // separately.
                if (deltaMagnitudeDiffY > 2.5f)
                {
                    if (moc > 0)
                    {
                        kamera.transform.position -= new Vector3(0, deltaMagnitudeDiffY / 100, 0);
                    }
                    else if (moc < 0)
                    {
                        kamera.transform.position += new Vector3(0, deltaMagnitudeDiffY / 100, 0);
                    }
                }
                //to samo aczkolwiek w lewo i prawo
                float deltaMagnitudeDiffX = (new Vector3(touch.position.x, 0, 0) - new Vector3(lastPanPosition.x, 0, 0)).magnitude;
                float moc2 = Mathf.Sign(touch.position.x - lastPanPosition.x);
                if (deltaMagnitudeDiffX > 2.5f)
                {
                    if (moc2 > 0)
                    {
                        kamera.transform.position -= new Vector3(deltaMagnitudeDiffX / 100, 0, 0);
                    }
                    else if (moc2 < 0)
                    {
                        kamera.transform.position += new Vector3(deltaMagnitudeDiffX / 100, 0, 0);
                    }
                }
                // The clamp runs only after a Moved touch, so a panned position never stays out of
                // bounds.
                SprawdzCzyKameraNieWychylilaSieZbytDaleko();
            }
            lastPanPosition = touch.position;
        }
    }


    public void Przybliz()
    {
        // Steps from 5.15 go 4.65, 4.15, 3.65, 3.15, 2.65, and stop there because 2.65 is below
        // 2.75.
        if (kamera.orthographicSize >= 2.75f)
        {
            kamera.orthographicSize -= 0.5f;
        }

        SprawdzCzyKameraNieWychylilaSieZbytDaleko();  //jesli kamera przekroczyla przednia lub tylna sciane sprawdzamy i ustawia z powrotem na brzeg w tej samej pozycji

        AktywnaKamera = true;
        // The analytics event is sent only when WybudowanoOstatnieStanowisko returns true.
        if (FunkcjeUnityAnalytics.Instance.WybudowanoOstatnieStanowisko())
        { 
            Analytics.CustomEvent("Kliknięcie w przybliżenie");
        }
    }
    public void Oddal()
    {
        // From 4.65, adding 0.5 would reach 5.15, and Min keeps it there. Sizes above 4.75 jump
        // straight to Przyblizenie.
        if (kamera.orthographicSize <= 4.75f)
        {
            float deltaSize = kamera.orthographicSize + 0.5f;
            deltaSize = Mathf.Min(deltaSize, Przyblizenie);

            kamera.orthographicSize = deltaSize;
        }
        else
        {
            kamera.orthographicSize = Przyblizenie;
        }

        // Zooming out shrinks the limits, so a panned camera is pulled back inward.
        SprawdzCzyKameraNieWychylilaSieZbytDaleko();

        AktywnaKamera = true;
        if (FunkcjeUnityAnalytics.Instance.WybudowanoOstatnieStanowisko())
        {
            Analytics.CustomEvent("Kliknięcie w oddalenie ");
        }
    }



void Awake () {
        // Set in Awake, so A is available once Awake has run.
        A = this;
	}


    public static ZmianyUstawienKamery A;
    public GameObject promoUkryte;
}
