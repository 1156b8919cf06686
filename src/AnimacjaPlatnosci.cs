/*
 * Spawns short-lived payment popups that show an amount near the last pointer position, either as
 * a world-space prefab or as a copy of a UI template. Update converts the mouse position (in the
 * Windows editor) or the first touch into world coordinates each frame and stores it in XYZ. Both
 * spawners read XYZ, and Skasuj destroys each popup after 4 s (world) or 2 s (UI).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AnimacjaPlatnosci : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it refers to the instance that started last.
    /// </summary>
    public static AnimacjaPlatnosci Instance;
    public GameObject move_me;
    private Vector3 XYZ;
    public Sprite liter;
    public GameObject zaplata_3D_prefab;

    public IEnumerator WlaczAnimacjePlatnosciWorldSpace(string ammount, bool moneta = true)
    {
        // Reads XYZ before waiting briefly, so the spawn uses the pointer position from the
        // calling frame.
        Vector3 pozycja = XYZ;
        yield return new WaitForSeconds(0.1f);
        GameObject zaplata = Instantiate(zaplata_3D_prefab, new Vector3(pozycja.x, pozycja.y, 0), Quaternion.identity);
        // Expects the prefab's first child to hold the icon Image at index 0 and the Text at index
        // 1.
        Text kw = zaplata.transform.GetChild(0).GetChild(1).GetComponent<Text>();
        kw.text = ammount;
        if (!moneta)
        {
            zaplata.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = liter;
        }
        StartCoroutine(Skasuj(zaplata, 4));
    }

    public void WlaczAnimacje(string kwota ,Color kolor, bool moneta)
    {

        GameObject animacja = Instantiate(move_me);

        // Sharing the template's parent puts the clone in the same canvas space that
        // anchoredPosition is measured in.
        animacja.transform.SetParent(move_me.transform.parent);

        TextMeshProUGUI tekst = animacja.transform.GetChild(1).GetComponent<TextMeshProUGUI>();

        tekst.color = kolor;

        tekst.text = kwota;

        if (!moneta)

        {

            animacja.transform.GetChild(0).GetComponent<Image>().sprite = liter;

        }

        animacja.GetComponent<RectTransform>().anchoredPosition = AnchoredPosition();

        StartCoroutine(Skasuj(animacja, 2));

    }

    IEnumerator Skasuj(GameObject obiekt, float czas)
    {
        yield return new WaitForSeconds(czas);
        Destroy(obiekt);
    }

    public Vector3 AnchoredPosition()
    {
        // At 1.5 aspect with XYZ at (0,0): scale 1, leftEdge -7.7, ratioX 7.7/15.4 = 0.5, ratioY
        // 0.5, widthFactor 0, giving (325, 328).
        float aspectRatio = (float)Screen.width / Screen.height;
        float scale = (aspectRatio / 1.5f);
        float leftEdge = -7.7f * scale;
        float offsetX = XYZ.x - leftEdge;
        float ratioX = offsetX / Mathf.Abs(leftEdge + leftEdge);
        float ratioY = Mathf.Abs(XYZ.y - 5f) / 10f;
        ratioY = 1f - ratioY;
        float widthFactor = aspectRatio - 1.5f;
        widthFactor /= 0.2779f;
        return new Vector3(-120f + (890f + widthFactor * 165f) * ratioX, 28f + 600f * ratioY, 0);
    }

    void Start()
    {
        Instance = this;
    }

    void Update()
    {
        // When there is no touch, XYZ stays at the world origin.
        XYZ = new Vector3();
        if (Application.platform == RuntimePlatform.WindowsEditor)
            XYZ = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        else if (Input.touches.Length > 0)
            XYZ = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
    }
}
