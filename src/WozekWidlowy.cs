/*
 * Moves this object in a straight line from A's position to B's, then back again, frame by frame
 * in Update, using two direction flags and one progress fraction. RozpocznijJazde starts a trip.
 * On arrival, Cofaj is invoked, which reverses direction and swaps the first child for ABB.
 * MoznaWlaczycAnimacje reports whether neither flag is set.
 */
using TMPro;
using UnityEngine;

public class WozekWidlowy : MonoBehaviour
{

    public GameObject A;
    public GameObject B;
    private bool isDrivingForward;
    private bool isReversing;
    private float progress;
    /// <summary>
    /// Amount taken off the per-frame step near the ends of the path. Cofaj does not reset it, so
    /// the value reached on the forward leg carries into the reverse leg.
    /// </summary>
    private float slowdown;

    public GameObject ABB;

    /// <summary>
    /// Start assigns this to whichever instance ran Start last.
    /// </summary>
    public static WozekWidlowy BBB;

    private int lowerFrameCounter = 0;

    void Update()
    {
        if (isDrivingForward)
        {
            if (progress < 0.90f)
            {
                progress += 0.002f;
            }
            else
            {
                // Past 0.90, each frame takes another 0.00002 off the 0.002 step, so after 10 such
                // frames the step is 0.0018. The step stops shrinking at the 0.0001 floor once
                // slowdown reaches 0.0019.
                slowdown += 0.00002f;

                progress += Mathf.Max(0.002f - slowdown, 0.0001f);
            }

            gameObject.transform.position = Vector3.Lerp(A.transform.position, B.transform.position, progress);

            if (progress >= 1)
            {
                Invoke("Cofaj", 1f);
            }
        }

        if (isReversing)
        {
            // Leaves B slowly, using the slowdown left over from arrival, and sheds 0.00002 of it
            // per frame.
            if (progress < 0.10f)
            {
                if (slowdown > 0.00002f)
                {
                    slowdown -= 0.00002f;
                }

                progress += Mathf.Max(0.002f - slowdown, 0.0001f);
            }
            else
            {
                progress += 0.002f;
            }

            gameObject.transform.position = Vector3.Lerp(B.transform.position, A.transform.position, progress);

            if (progress >= 1)
            {
                isDrivingForward = false;
                isReversing = false;
                ABB.SetActive(false);
            }

            // ABB only sinks while the counter is 56 to 79: 24 frames of 0.00125, or 0.03 in
            // total.
            if (lowerFrameCounter < 80)
            {
                if(lowerFrameCounter > 55)
                {
                    ABB.transform.localPosition -= new Vector3(0f, 0.00125f, 0f);
                }
                lowerFrameCounter++;
            }
        }
    }

    public bool MoznaWlaczycAnimacje()
    {
        if (isDrivingForward || isReversing) {
            return false;
        } 
        else {
            return true;
        }

    }

    private void ZostawSkrzynke()
    {
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        ABB.SetActive(true);
    }
    public void RozpocznijJazde()
    {
        ABB.SetActive(false);
        gameObject.transform.GetChild(0).gameObject.SetActive(true);
        
        progress = 0f;
        slowdown = 0f;
        
        isDrivingForward = true;

        lowerFrameCounter = 0;
        // Resets ABB's offset so that the lowering in Update starts from the same height on each
        // trip.
        ABB.transform.localPosition = new Vector3(1.6499999761581421f, -0.4380000033f, 0f);
    }

    private void Cofaj()
    {
        ZostawSkrzynke();
        isDrivingForward = false;
        isReversing = true;
        progress = 0f;
    }

    private void ZnikanieSkrzyni()
    {
        ABB.SetActive(false);
    }

    public void Start()
    {
        ABB.SetActive(false);
        gameObject.transform.position = A.transform.position;
        isDrivingForward = false;
        isReversing = false;
        BBB = this;
    }
}
