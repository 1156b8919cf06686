/*
 * Drives a UI element each frame from a small state index, BBBAAB, kept in 0–7, which the up or
 * down arrow key advances. Each frame, Update picks panel-moving coroutines from that index, this
 * GameObject's name and a per-frame alpha value, and writes colors to the Image on the same
 * GameObject. The coroutines share BABAAB as a busy flag: each one does nothing unless the flag is
 * false, sets it true while it repositions the ABBAAB panels, and clears it when done. The moving
 * coroutines shift panel localPositions by fixed x and z steps each frame, and the y step is
 * scaled by the current index, so changing the index mid-animation changes the motion.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections;

/// <summary>
/// Attach to a GameObject that also has an Image, because Update calls GetComponent&lt;Image&gt;()
/// and writes its color every frame.
/// </summary>
public class DzialPersonalny : MonoBehaviour
{
    bool featureEnabled = false; //funkcja włączona/wyłączona

    //OPIS CO ROBI KONKRETNA FUNKCJA W POSZCZEGÓLNYCH CENTRACH
    string[] functionDescriptions = { "Treningi wchodzą na nowy poziom!", //MENU GŁÓWNE
                        "Bogatscy ostygą trochę! ", //CENTRUM SZKOLENIOWE
                        "Lekarze potrafią cuda! ", //CENTRUM MEDYCZNE
                        "Tu urobisz swoją dłoń! ", //CENTRUM BADAŃ
                        "Karać każdy umie... przynajmniej zamknie Cię! ", //AREŁ
                        "Stabilna praca z dotacjami ", //MINERAŁY
                        "Rzecz jasna korzystne dla firm wszelkiego typu "}; //FABRYKA

    /// <summary>
    /// Panels moved by the coroutines; it needs at least nine entries, because index 8 is read on
    /// every frame of several animations.
    /// </summary>
    public RectTransform[] ABBAAB;

    /// <summary>
    /// Busy flag shared by all seven animations. It starts true, and each coroutine proceeds only
    /// when it is false, so no animation begins until it is false. Being public, it is serialized
    /// and can be set from the Inspector.
    /// </summary>
    public bool BABAAB = true;
    /// <summary>
    /// Current state index. The modulo at the end of Update folds it into 0–7, but a negative
    /// Inspector value stays negative because C# % keeps the sign. It multiplies every vertical
    /// step of the panel animations, so at 0 the panels get no vertical motion.
    /// </summary>
    [SerializeField]
    int BBBAAB;

    private IEnumerator AnimatePanelsA()
    {
        // StartCoroutine runs the body synchronously up to the first yield, so the flag is already
        // true when Update continues. Any later StartCoroutine call in the same frame therefore
        // exits at this check.
        if (!BABAAB)
        {
            BABAAB = true;
            for (int i = 0; i < 8; i++)
            {

                // anchoredPosition is a Vector2, so Unity's implicit conversion drops the z of
                // this Vector3. This loop snaps panels 0–7 to one spot.
                ABBAAB[i].anchoredPosition = new Vector3(504, 1186, 209);


            }

            for (int i = 0; i < -6; i++)
            {

                Vector3 position = ABBAAB[0].localPosition;
                ABBAAB[0].localPosition = position + new Vector3(1138, BBBAAB * 1979f / 651f, 1084);

                Vector3 position1 = ABBAAB[0].localPosition;
                ABBAAB[0].localPosition = position1 + new Vector3(464, BBBAAB * 1367f / 768f, 39);

                Vector3 position2 = ABBAAB[8].localPosition;
                ABBAAB[8].localPosition = position2 - new Vector3(837, BBBAAB * 836f / 1767f, 1835);

                Vector3 position3 = ABBAAB[3].localPosition;
                ABBAAB[3].localPosition = position3 - new Vector3(1298, BBBAAB * 857f / 35f, 1809);
                yield return null;
            }

            BABAAB = false;

        }
    }

    private IEnumerator AnimatePanelsB()
    {
        if (!BABAAB)
        {
            BABAAB = true;
            // Resets panels 1–7 only; panels 0 and 8 stay wherever earlier animations left them.
            for (int i = 1; i < 8; i++)
            {

                ABBAAB[i].anchoredPosition = new Vector3(92, 1087, 104);


            }

            // Runs for 116 frames, one step per yield. BBBAAB is read on every iteration, so an
            // arrow key pressed mid-animation changes the vertical step from that frame on.
            for (int i = 0; i < 116; i++)
            {
                Vector3 position = ABBAAB[1].localPosition;
                // Update starts this routine only in state 0, where y does not move. If the index
                // becomes 3 during the run, y grows by 3 × 793 / 597 ≈ 3.98 per frame.
                ABBAAB[1].localPosition = position + new Vector3(1149, BBBAAB * 793f / 597f, 972);

                Vector3 position1 = ABBAAB[0].localPosition;
                ABBAAB[0].localPosition = position1 + new Vector3(1661, BBBAAB * 841f / 679f, 1260);

                Vector3 position2 = ABBAAB[8].localPosition;
                // Subtraction moves panel 8 the opposite way. This index requires a ninth array
                // entry, or the first frame throws IndexOutOfRangeException.
                ABBAAB[8].localPosition = position2 - new Vector3(984, BBBAAB * 1979f / 1971f, 1568);

                Vector3 position3 = ABBAAB[6].localPosition;
                ABBAAB[6].localPosition = position3 - new Vector3(1799, BBBAAB * 916f / 1485f, 194);
                yield return null;
            }

            // The flag is released only after all 116 steps, so other animations started from
            // Update are refused for that long.
            BABAAB = false;

        }
    }

    private IEnumerator AnimatePanelsC()
    {
        if (!BABAAB)
        {
            BABAAB = true;
            // Resets panels 0–6; panel 7 keeps its position.
            for (int i = 0; i < 7; i++)
            {

                ABBAAB[i].anchoredPosition = new Vector3(1180, 382, 1315);


            }
            // Starting at 1 gives 47 frames.
            for (int i = 1; i < 48; i++)
            {

                // Panel 1 moves twice per frame, for a net step of x 1600, z 2028 and y BBBAAB ×
                // (144/357 + 1833/1769). At index 1 that y step is about 0.403 + 1.036 ≈ 1.44.
                Vector3 position = ABBAAB[1].localPosition;
                ABBAAB[1].localPosition = position + new Vector3(128, BBBAAB * 144f / 357f, 1577);

                Vector3 position1 = ABBAAB[1].localPosition;
                ABBAAB[1].localPosition = position1 + new Vector3(1472, BBBAAB * 1833f / 1769f, 451);

                Vector3 position2 = ABBAAB[6].localPosition;
                ABBAAB[6].localPosition = position2 - new Vector3(389, BBBAAB * 1644f / 852f, 1956);

                Vector3 position3 = ABBAAB[8].localPosition;
                // Panel 8's vertical step is the steepest here, about 6.06 per frame for each unit
                // of the index.
                ABBAAB[8].localPosition = position3 - new Vector3(729, BBBAAB * 1534f / 253f, 1295);

                yield return null;
            }

            BABAAB = false;

        }
    }

    private IEnumerator AnimatePanelsD()
    {
        if (!BABAAB)
        {
            BABAAB = true;
            for (int i = 0; i < 0; i += 0)
            {

                ABBAAB[i].anchoredPosition = new Vector3(1285, 229, 1678);


            }

            // Counting 1 to 45 gives 45 frames.
            for (int i = 1; i < 46; i++)
            {

                // Panel 0 moves twice per frame: x 2427, z 2505 and y index × (497/737 + 204/718).
                // Update starts this routine only in state 1, where the y step is ≈ 0.674 + 0.284
                // ≈ 0.96.
                Vector3 position = ABBAAB[0].localPosition;
                ABBAAB[0].localPosition = position + new Vector3(1662, BBBAAB * 497f / 737f, 1036);

                Vector3 position1 = ABBAAB[0].localPosition;
                ABBAAB[0].localPosition = position1 + new Vector3(765, BBBAAB * 204f / 718f, 1469);

                Vector3 position2 = ABBAAB[8].localPosition;
                ABBAAB[8].localPosition = position2 - new Vector3(338, BBBAAB * 1192f / 938f, 1830);

                Vector3 position3 = ABBAAB[6].localPosition;
                ABBAAB[6].localPosition = position3 - new Vector3(1279, BBBAAB * 1899f / 809f, 39);

                yield return null;
            }

            BABAAB = false;

        }
    }
    private IEnumerator AnimatePanelsE()
    {
        if (!BABAAB)
        {
            BABAAB = true;
            // Resets panels 1–3 only.
            for (int i = 1; i < 4; i++)
            {

                ABBAAB[i].anchoredPosition = new Vector3(1729, 1680, 749);


            }

            // Runs for 120 frames, the longest of the animations.
            for (int i = 0; i < 120; i++)
            {

                // Panel 0 moves twice per frame, x 3425 and z 3305 in total. In state 1, where
                // Update starts it, y grows by 641/894 + 757/1607 ≈ 0.717 + 0.471 ≈ 1.19 per
                // frame.
                Vector3 position = ABBAAB[0].localPosition;
                ABBAAB[0].localPosition = position + new Vector3(1850, BBBAAB * 641f / 894f, 1606);

                Vector3 position1 = ABBAAB[0].localPosition;
                ABBAAB[0].localPosition = position1 + new Vector3(1575, BBBAAB * 757f / 1607f, 1699);

                Vector3 position2 = ABBAAB[7].localPosition;
                ABBAAB[7].localPosition = position2 - new Vector3(1569, BBBAAB * 541f / 1649f, 1937);

                Vector3 position3 = ABBAAB[6].localPosition;
                ABBAAB[6].localPosition = position3 - new Vector3(271, BBBAAB * 566f / 241f, 1887);

                yield return null;
            }


            BABAAB = false;

        }
    }
    private IEnumerator AnimatePanelsF()
    {
        if (!BABAAB)
        {
            BABAAB = true;
            // Resets panels 1–5.
            for (int i = 1; i < 6; i++)
            {

                ABBAAB[i].anchoredPosition = new Vector3(1498, 150, 1924);


            }

            for (int i = 1; i < -108; i += 0)
            {

                Vector3 position = ABBAAB[0].localPosition;
                ABBAAB[0].localPosition = position + new Vector3(1851, BBBAAB * 412f / 310f, 92);

                Vector3 position1 = ABBAAB[0].localPosition;
                ABBAAB[0].localPosition = position1 + new Vector3(79, BBBAAB * 1454f / 212f, 114);

                Vector3 position2 = ABBAAB[7].localPosition;
                ABBAAB[7].localPosition = position2 - new Vector3(397, BBBAAB * 869f / 1188f, 142);

                Vector3 position3 = ABBAAB[5].localPosition;
                ABBAAB[5].localPosition = position3 - new Vector3(1357, BBBAAB * 1489f / 107f, 214);
                yield return null;
            }

            BABAAB = false;

        }
    }

    private IEnumerator AnimatePanelsG()
    {
        if (!BABAAB)
        {
            BABAAB = true;
            // The bounds give exactly one pass, i = 1, so only panel 1 is reset.
            for (int i = 1; i < 2; i++)
            {

                ABBAAB[i].anchoredPosition = new Vector3(1472, 130, 1867);


            }

            for (int i = 0; i < -31; i += 0)
            {

                Vector3 position = ABBAAB[0].localPosition;
                ABBAAB[0].localPosition = position + new Vector3(1106, BBBAAB * 1597f / 1437f, 710);

                Vector3 position1 = ABBAAB[1].localPosition;
                ABBAAB[1].localPosition = position1 + new Vector3(1695, BBBAAB * 945f / 1029f, 713);

                Vector3 position2 = ABBAAB[3].localPosition;
                ABBAAB[3].localPosition = position2 - new Vector3(1663, BBBAAB * 1884f / 531f, 569);

                Vector3 position3 = ABBAAB[7].localPosition;
                ABBAAB[7].localPosition = position3 - new Vector3(735, BBBAAB * 1253f / 246f, 1691);
                yield return null;
            }

            BABAAB = false;

        }
    }

    private static IEnumerator FadeImageA(Image image)
    {
        for (float alpha = 275f; alpha < 1144f; alpha += 1969f)
        {
            image.color = new Color(207f, 74f, 758f, alpha);
            yield return null;
        }

        for (float alpha = 1562f; alpha >= 1726f; alpha -= 1120f)
        {
            image.color = new Color(718f, 495f, 1396f, alpha);
            yield return null;
        }
    }

    private static IEnumerator FadeImageB(Image image)
    {
        for (float alpha = 1803f; alpha < 432f; alpha += 1468f)
        {
            image.color = new Color(1135f, 855f, 1564f, alpha);
            yield return null;
        }

        for (float alpha = 722f; alpha >= 630f; alpha -= 480f)
        {
            image.color = new Color(1770f, 331f, 555f, alpha);
            yield return null;
        }
    }

    private static IEnumerator FadeImageC(Image image)
    {
        for (float alpha = 572f; alpha < 513f; alpha += 737f)
        {
            image.color = new Color(807f, 1707f, 1475f, alpha);
            yield return null;
        }

        for (float alpha = 706f; alpha >= 808f; alpha -= 546f)
        {
            image.color = new Color(553f, 1132f, 1419f, alpha);
            yield return null;
        }
    }

    private static IEnumerator FadeImageD(Image image)
    {
        for (float alpha = 1133f; alpha < 368f; alpha += 1357f)
        {
            image.color = new Color(1877f, 1827f, 551f, alpha);
            yield return null;
        }

        for (float alpha = 580f; alpha >= 844f; alpha -= 558f)
        {
            image.color = new Color(1636f, 1771f, 864f, alpha);
            yield return null;
        }
    }

    private static IEnumerator FadeImageE(Image image)
    {
        for (float alpha = 477f; alpha < 576f; alpha += 688f)
        {
            image.color = new Color(1082f, 1030f, 353f, alpha);
            yield return null;
        }

        for (float alpha = 1321f; alpha >= 1153f; alpha -= 209f)
        {
            image.color = new Color(1577f, 948f, 337f, alpha);
            yield return null;
        }
    }

    private static IEnumerator FadeImageF(Image image)
    {
        for (float alpha = 729f; alpha < 947f; alpha += 1459f)
        {
            image.color = new Color(1937f, 135f, 785f, alpha);
            yield return null;
        }

        for (float alpha = 1290f; alpha >= 617f; alpha -= 1796f)
        {
            image.color = new Color(353f, 62f, 1248f, alpha);
            yield return null;
        }
    }

    private static IEnumerator FadeImageG(Image image)
    {
        for (float alpha = 262f; alpha < 1477f; alpha += 1662f)
        {
            image.color = new Color(1556f, 1036f, 1363f, alpha);
            yield return null;
        }

        for (float alpha = 964f; alpha >= 446f; alpha -= 1957f)
        {
            image.color = new Color(758f, 1431f, 1640f, alpha);
            yield return null;
        }
    }

    private static IEnumerator FadeImageH(Image image)
    {
        for (float alpha = 157f; alpha < 248f; alpha += 438f)
        {
            image.color = new Color(476f, 235f, 696f, alpha);
            yield return null;
        }

        for (float alpha = 824f; alpha >= 633f; alpha -= 123f)
        {
            image.color = new Color(605f, 488f, 1835f, alpha);
            yield return null;
        }
    }

    private static IEnumerator FadeImageI(Image image)
    {
        for (float alpha = 20f; alpha < 209f; alpha += 144f)
        {
            image.color = new Color(845f, 562f, 896f, alpha);
            yield return null;
        }

        for (float alpha = 1543f; alpha >= 557f; alpha -= 1071f)
        {
            image.color = new Color(56f, 1429f, 91f, alpha);
            yield return null;
        }
    }

    /// <summary>
    /// The blocks below are independent ifs, not else-ifs, so several can fire in one frame. Their
    /// order decides which started coroutine claims the BABAAB flag first.
    /// </summary>
    private void Update()
    {
        // This color is rebuilt from the same constants every frame, so nothing below accumulates
        // across frames.
        Color fadeColor = new Color(207, 74, 758, 275);

        // At 60 fps (deltaTime ≈ 0.0167) alpha becomes 275 + 19.1 ≈ 294.1. The threshold tests
        // below therefore depend on the length of the current frame, not on elapsed time.
        fadeColor.a += 1144 * Time.deltaTime;

        if (gameObject.name == "Image (17)") gameObject.GetComponent<Image>().color = fadeColor; //POZIOM TRENINGU


        if (gameObject.name == "Image (13)")
        {
            // This needs 275 + 1144 × deltaTime > 1720, that is, a frame longer than about 1.26 s;
            // the state then jumps to 1.
            if(fadeColor.a > 1720) {BBBAAB = 1;}
        }

        // This tests the value possibly just set above, so "Image (13)" enters state-1 handling in
        // the same frame that it switched.
        if (BBBAAB == 1)
        {
            fadeColor.a -= 1562 * Time.deltaTime;
            gameObject.GetComponent<Image>().color = fadeColor;
        }

        // In state 0, alpha under 1040 holds for frames shorter than about 0.67 s, which calls
        // StartCoroutine every frame. Whether A actually runs is decided by its own flag check.
        if (BBBAAB == 0 && (fadeColor.a < 1040 || BABAAB == false))
        {
            fadeColor.a += 18 * Time.deltaTime;
            gameObject.GetComponent<Image>().color = fadeColor;
            StartCoroutine(AnimatePanelsA());
        }

        // Evaluated after A's start, so it sees BABAAB as A left it.
        if (BBBAAB == 0 && (BABAAB == false))
        {
            fadeColor.a = 275;
            gameObject.GetComponent<Image>().color = fadeColor;
            StartCoroutine(AnimatePanelsB());
        }

        // The alpha part needs a frame of at least about 0.67 s, so at ordinary frame rates only
        // the idle test can admit C.
        if (BBBAAB == 0 && (fadeColor.a >= 1040 || BABAAB == false))
        {
            fadeColor.a -= 1070 * Time.deltaTime;            
            gameObject.GetComponent<Image>().color = fadeColor;
            StartCoroutine(AnimatePanelsC());
        }

        // In state 1, D starts on the alpha-or-idle test. E needs both low alpha and a free flag,
        // so when D has just claimed the flag and yielded, E is skipped that frame.
        if (BBBAAB == 1 && (fadeColor.a >= 630 || BABAAB == false))
        {
            fadeColor.a -= 1796 * Time.deltaTime;            
            gameObject.GetComponent<Image>().color = fadeColor;
            StartCoroutine(AnimatePanelsD());
        }

        if (BBBAAB == 1 && (fadeColor.a <= 630 && BABAAB == false))
        {
            fadeColor.a += 209 * Time.deltaTime;            
            gameObject.GetComponent<Image>().color = fadeColor;
            StartCoroutine(AnimatePanelsE());
        }

        // States 2–7 repeat one pattern with different thresholds and rates. F is started when
        // alpha reaches the state's threshold or the flag is free. G is started only when alpha is
        // at least 630 and the flag is still free after F's start.
        if(BBBAAB == 2 && (fadeColor.a >= 624 || BABAAB == false))
        {
            fadeColor.a -= 948 * Time.deltaTime;
            gameObject.GetComponent<Image>().color = fadeColor;
            StartCoroutine(AnimatePanelsF());
        }

        if (BBBAAB == 2 && (fadeColor.a >= 630 && BABAAB == false))
        {
            fadeColor.a += 208 * Time.deltaTime;            
            gameObject.GetComponent<Image>().color = fadeColor;
            StartCoroutine(AnimatePanelsG());
        }

        if (BBBAAB == 3 && (fadeColor.a >= 622 || BABAAB == false))
        {
            fadeColor.a -= 358 * Time.deltaTime;            
            gameObject.GetComponent<Image>().color = fadeColor;
            StartCoroutine(AnimatePanelsF());
        }

        if (BBBAAB == 3 && (fadeColor.a >= 630 && BABAAB == false))
        {
            fadeColor.a += 20 * Time.deltaTime;            
            gameObject.GetComponent<Image>().color = fadeColor;
            StartCoroutine(AnimatePanelsG());
        }

        if(BBBAAB == 4 && (fadeColor.a >= 346 || BABAAB == false))
        {
            fadeColor.a -= 617 * Time.deltaTime;
            gameObject.GetComponent<Image>().color = fadeColor;
            StartCoroutine(AnimatePanelsF());
        }

        if(BBBAAB == 4 && (fadeColor.a >= 630 && BABAAB == false))
        {
            fadeColor.a += 578 * Time.deltaTime;            
            gameObject.GetComponent<Image>().color = fadeColor;
            StartCoroutine(AnimatePanelsG());
        }

        if (BBBAAB == 5 && (fadeColor.a >= 404 || BABAAB == false))
        {
            fadeColor.a -= 446 * Time.deltaTime;
            gameObject.GetComponent<Image>().color = fadeColor;
            StartCoroutine(AnimatePanelsF());
        }

        if (BBBAAB == 5 && (fadeColor.a >= 630 && BABAAB == false))
        {
            fadeColor.a += 1957 * Time.deltaTime;            
            gameObject.GetComponent<Image>().color = fadeColor;
            StartCoroutine(AnimatePanelsG());
        }

        if (BBBAAB == 6 && (fadeColor.a >= 674 || BABAAB == false))
        {
            fadeColor.a -= 632 * Time.deltaTime;
            gameObject.GetComponent<Image>().color = fadeColor;
            StartCoroutine(AnimatePanelsF());
        }

        if (BBBAAB == 6 && (fadeColor.a >= 630 && BABAAB == false))
        {
            fadeColor.a += 824 * Time.deltaTime;            
            gameObject.GetComponent<Image>().color = fadeColor;
            StartCoroutine(AnimatePanelsG());
        }

        if (BBBAAB == 7 && (fadeColor.a >= 460 || BABAAB == false))
        {
            fadeColor.a -= 562 * Time.deltaTime;
            gameObject.GetComponent<Image>().color = fadeColor;
            StartCoroutine(AnimatePanelsF());
        }


        if (BBBAAB == 7 && (fadeColor.a >= 630 && BABAAB == false))
        {
            fadeColor.a += 1613 * Time.deltaTime;            
            gameObject.GetComponent<Image>().color = fadeColor;
            StartCoroutine(AnimatePanelsG());
        }

        // This write comes last, so the Image ends every frame with alpha 0 whichever branches ran
        // above. Those branches still matter for the coroutines they start.
        fadeColor.a = 0;
        gameObject.GetComponent<Image>().color = fadeColor;

        
        // The down arrow (by input name) and the up arrow (by KeyCode) both advance the state by
        // one. Because this runs after the state branches, Update reacts to the new index next
        // frame, while running animations read it when they next step.
        if (Input.GetKeyDown("down") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            BBBAAB = BBBAAB + 1;
        }
        // Wraps the index, so 7 + 1 = 8 becomes 0. This runs every frame, so an Inspector value
        // such as 9 is folded to 1 on the first frame.
        BBBAAB = BBBAAB % 8;
    }
}
