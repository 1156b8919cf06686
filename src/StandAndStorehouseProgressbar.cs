/*
 * Drives a progress bar widget. SetValue maps a 0–100 value onto the fill image and a percent
 * label. StartAnimation spawns a smoke effect and swaps both images to their pressed sprites. A
 * coroutine then restores the normal sprites after 0.125 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections;

public class StandAndStorehouseProgressbar : MonoBehaviour {

    public Image fillImage;
    public Image buttonImage;
    public TextMeshProUGUI percentText;

    public Sprite fillSpriteNormal;
    public Sprite fillSpritePressed;

    public Sprite buttonSpriteNormal;
    public Sprite buttonSpritePressed;

    public GameObject animationsContainer;

    public void SetValue(float value) {
        // fillAmount works on 0–1, so a value of 50 becomes 0.5.
        fillImage.fillAmount = value / 100;
        // The label is capped at 100, so a value of 120.4 shows "100%".
        percentText.text = Mathf.Min(100, Mathf.RoundToInt(value)) + "%";
    }

    public void NormalSprites() {
        fillImage.sprite = fillSpriteNormal;
        buttonImage.sprite = buttonSpriteNormal;
    }

    public void StartAnimation() {
        // Loads the smoke prefab from Resources on each call and parents the new instance under
        // animationsContainer.
        GameObject animationPrefab = (GameObject)Instantiate(Resources.Load("Animations/Smoke"), animationsContainer.transform);

        float animationDuration = 2;
        float waitingTime = 0.125f;

        fillImage.sprite = fillSpritePressed;
        buttonImage.sprite = buttonSpritePressed;
        StartCoroutine(ChangeSprites(waitingTime));

        // Removes the smoke instance once its 2-second duration has passed.
        Destroy(animationPrefab, animationDuration);
    }

    IEnumerator ChangeSprites(float waitingTime) {
        yield return new WaitForSeconds(waitingTime);
        NormalSprites();
    }
}
