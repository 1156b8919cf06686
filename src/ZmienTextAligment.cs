/*
 * After a 0.01-second delay, sets the attached TextMeshProUGUI to midline-right when A is false;
 * Center applies only if A turns true before then.
 */
using UnityEngine;


public class ZmienTextAligment : MonoBehaviour
{

    public bool A;

    // Start is called before the first frame update
    void Start()
    {
        if (!A)
        {
            // Looked up by name, so renaming Zmien silently stops this call.
            Invoke("Zmien", 0.01f);
        }
    }



    void Zmien()
    {
        if (!A)
        {
            this.gameObject.GetComponent<TMPro.TextMeshProUGUI>().alignment = TMPro.TextAlignmentOptions.MidlineRight;

        }
        else
        {
            this.gameObject.GetComponent<TMPro.TextMeshProUGUI>().alignment = TMPro.TextAlignmentOptions.Center;
        }
    }
}
