/*
 * A clickable progress bar that shows a 0–100 value as a fill and a percent label. Pressing it
 * swaps in the pressed sprites, calls SpeedUp on CarSeller, spawns a randomly rotated effect that
 * is destroyed after two seconds, and adds one to a counter. Releasing it restores the normal
 * sprites.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FlatProgressbar : MonoBehaviour
{
    public Image fillImage;
    public Image backgroundImage;
    public TextMeshProUGUI percentText;
    public GameObject clickEffectPrefab;
    public List<Sprite> fillSprites;
    public List<Sprite> backgroundSprites;
    public void Show()
    {
        base.gameObject.SetActive(true);
    }
    public void Hide()
    {
        base.gameObject.SetActive(false);
    }
    private IEnumerator stopAnimation(GameObject effect)
    {
        yield return new WaitForSeconds(2f);
        Object.Destroy(effect);
    }
    public void MouseDown()
    {
        if (!base.gameObject.activeSelf)
        {
            return;
        }
        // Index 1 holds the pressed look and index 0 the released look, so each sprite list needs
        // at least two entries.
        fillImage.sprite = fillSprites[1];
        backgroundImage.sprite = backgroundSprites[1];
        Singleton<CarSeller>.Instance.SpeedUp();
        // Passing true keeps the prefab's world pose while parenting it under the bar.
        GameObject obj = Object.Instantiate(clickEffectPrefab, transform, true);
        obj.transform.localEulerAngles = new Vector3(0f, 0f, Random.Range(0f, 360f));
        obj.SetActive(true);
        StartCoroutine(stopAnimation(obj));
        Osiagniecia.instancja.DodajIlosc("Tapnij x razy", 1L);
    }
    public void SetValue(float value)
    {
        // fillAmount expects a 0–1 range, so a value of 50 becomes 0.5.
        fillImage.fillAmount = value / 100f;
        // The label is rounded and capped at 100, so 99.6 and 120 both show "100%".
        percentText.text = Mathf.Min(100, Mathf.RoundToInt(value)) + "%";
    }
    public void MouseUp()
    {
        fillImage.sprite = fillSprites[0];
        backgroundImage.sprite = backgroundSprites[0];
    }
    private void OnMouseUp()
    {
        MouseUp();
    }
    private void OnMouseDown()
    {
        MouseDown();
        Samouczek.Instance.WylaczSamouczek(14, true);
    }
}
