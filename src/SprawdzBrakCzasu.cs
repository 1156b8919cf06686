/*
 * Each frame, checks the Text label for the placeholder "[xx]:[xx]:[xx]". While it is present,
 * hides the parent panel and, after one second from level load, tells a component three levels
 * above that parent to finish its work. Otherwise the panel is shown again.
 */
using UnityEngine;
using UnityEngine.UI;

public class SprawdzBrakCzasu : MonoBehaviour {
    CanvasGroup cg;
    Text txt;
    void Start()
    {
        // Adds a CanvasGroup to the parent so its alpha and raycast blocking cover the whole
        // parent panel.
        cg = transform.parent.gameObject.AddComponent<CanvasGroup>();
        txt = GetComponent<Text>();
    }
    void Update()
    {
        if (txt.text.Contains("[xx]:[xx]:[xx]"))
        {
            cg.blocksRaycasts = false;
            cg.alpha = 0f;
            Gra.abs.WczytajKomponentDlaWszystkichChild(cg.gameObject);

            // Within the first second after load the panel is hidden but nothing is finished.
            // After that, this branch runs again every frame while the placeholder stays and the
            // parent is active.
            if (Time.timeSinceLevelLoad > 1f)
            {
                // AB is checked before BB. With neither set, Stand is used.
                if (AB)
                {
                    if (transform.parent.gameObject.activeInHierarchy)
                        transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.GetComponent<Parking>().ZakonczUpgrade();
                }
                else if (BB)
                {
                    if (transform.parent.gameObject.activeInHierarchy)
                        transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.GetComponent<Storehouse>().ZakonczUpgrade();
                }
                else
                {
                    if (transform.parent.gameObject.activeInHierarchy)
                    {
                        // A parent name containing "Building" means construction, otherwise an
                        // upgrade.
                        if (transform.parent.gameObject.name.Contains("Building"))
                            transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.GetComponent<Stand>().ZakonczBudowe();
                        else
                            transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.GetComponent<Stand>().ZakonczUpgrade();
                    }
                }
            }
        }
        else
        {
            cg.blocksRaycasts = true;
            cg.alpha = 1f;
            Gra.abs.WczytajKomponentDlaWszystkichChild(cg.gameObject);
        }
    }
    public bool AB;
    public bool BB;
}
