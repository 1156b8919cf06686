/*
 * Once at startup, scales this panel's width by the screen's aspect ratio relative to 16:9,
 * leaving height unchanged.
 */
using UnityEngine;

public class ZmienSzerokoscPanelu : MonoBehaviour
{

	// Start is called before the first frame update
	void Start()
    {

		RectTransform panel = GetComponent<RectTransform>();
		float ratio = (float)Screen.width / (float)Screen.height;
		float screenDiff = (16.0f / 9.0f) - ratio;
		// Equals width * ratio / (16/9); at 4:3, a 1600 width becomes 1200.
		float newValue = panel.sizeDelta.x - (panel.sizeDelta.x * (screenDiff / (16.0f / 9.0f)));
		panel.sizeDelta = new Vector2(newValue, panel.sizeDelta.y);
	}
}
