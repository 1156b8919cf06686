using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Marks the player's own row in lists and rankings: its texts take the highlight colour, and larger.
/// </summary>
public class AppearanceOfText : Singleton<AppearanceOfText> {
	public Color highlightColor = new Color(1f, 0.8f, 0f);
	public int addedFontSize = 2;

	public void Color(List<Text> texts) {
		foreach (Text text in texts)
			text.color = highlightColor;
	}

	public void ResizeAndColor(List<Text> texts, List<TextMeshProUGUI> textsMeshPro) {
		Color(texts);
		foreach (Text text in texts)
			text.fontSize += addedFontSize;
		foreach (TextMeshProUGUI text in textsMeshPro) {
			text.color = highlightColor;
			text.fontSize += addedFontSize;
		}
	}
}
