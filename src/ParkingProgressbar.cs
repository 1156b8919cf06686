/*
 * Turns a tap on this object, while the static canTap flag allows it, into a smoke effect, a brief
 * pressed look for the bar and button, and notifications to the car seller, tutorial, achievements
 * and tournaments. SetValue shows progress from a 0–100 value.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ParkingProgressbar : MonoBehaviour
{
    public Image fillImage;
    public Image buttonImage;
    public TextMeshProUGUI percentText;
    public Sprite fillSpriteNormal;
    public Sprite fillSpritePressed;
    public Sprite buttonSpriteNormal;
    public Sprite buttonSpritePressed;
    public GameObject animationsContainer;

    /// <summary>
    /// Static, so clearing it blocks taps on every progress bar at once.
    /// </summary>
    public static bool canTap = true;

    private void OnMouseDown()
    {
        if (canTap)
        {
            SmokeAnimation();
            UpdateButtonSprites();
            Singleton<CarSeller>.Instance.SpeedUp();
            Singleton<Tutorial>.Instance.TryToHide(TutorialStep.CarParked);
            Singleton<Achievements>.Instance.AddAmountToAchievement(1, AchievementType.Tap);
            Singleton<Tournaments>.Instance.OnTap();
        }
    }

    private void UpdateButtonSprites()
    {
        float changeDuration = 0.125f;
        fillImage.sprite = fillSpritePressed;
        buttonImage.sprite = buttonSpritePressed;
        // Rapid taps start overlapping coroutines, and each one restores the normal sprites 0.125
        // s after its own tap.
        StartCoroutine(ChangeSprites(changeDuration));
    }

    IEnumerator ChangeSprites(float duration)
    {
        yield return new WaitForSeconds(duration);
        fillImage.sprite = fillSpriteNormal;
        buttonImage.sprite = buttonSpriteNormal;
    }

    public void SetValue(float value)
    {
        // Value is a percentage: 57.6 gives fill 0.576 and text "58%", and the text stops at 100%.
        fillImage.fillAmount = value / 100;
        percentText.text = Mathf.Min(100, Mathf.RoundToInt(value)) + "%";
    }

    private void SmokeAnimation()
    {
        // The smoke prefab is loaded on every tap and parented under animationsContainer.
        GameObject animation = Instantiate(Resources.Load("Animations/Smoke") as GameObject, animationsContainer.transform);
        float time = 2.0f;
        Destroy(animation, time);
    }
}
