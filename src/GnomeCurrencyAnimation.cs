/*
 * Moves the object in two straight legs, first from where it spawned up to a randomly offset peak
 * and then half a unit higher, after which it destroys itself. Start fixes the three points once,
 * and Update advances each leg by frame time.
 */
using UnityEngine;

public class GnomeCurrencyAnimation : MonoBehaviour {

    Vector3 startPosition;
    Vector3 peakPosition;
    Vector3 endPosition;
    float riseProgress;
    float floatProgress;

    // Use this for initialization
    void Start () {
        riseProgress = 0f;
        floatProgress = 0f;

        startPosition = gameObject.transform.position;
        // The peak sits 1.75 to 2.5 units above the start and up to one unit to either side, with
        // z forced to 0.
        peakPosition = new Vector3(gameObject.transform.position.x + Random.Range(-1f, 1f), gameObject.transform.position.y + Random.Range(0.75f, 1.5f) + 1f, 0f);
        endPosition = new Vector3(peakPosition.x, peakPosition.y + 0.5f, 0f);
    }

    // Update is called once per frame
    void Update () {
        if (riseProgress < 1f) {
            // Dividing by the distance keeps the speed at 1.5 units per second, so a 2-unit rise
            // takes about 1.33 seconds.
            riseProgress += Time.deltaTime / Vector3.Distance(peakPosition, startPosition) * 1.5f;
            gameObject.transform.position = Vector3.Lerp(startPosition, peakPosition, riseProgress);
        }
        else {
            // The half-unit float takes about 0.33 seconds.
            floatProgress += Time.deltaTime / Vector3.Distance(peakPosition, endPosition) * 1.5f;
            gameObject.transform.position = Vector3.Lerp(peakPosition, endPosition, floatProgress);
            
            if (floatProgress > 1f)
                Destroy(gameObject);

        }
        
    }
}
