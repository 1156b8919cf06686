using UnityEngine;

/// <summary>
/// How far the screen's aspect is from the aspect the UI was laid out for (0 when they are the same).
/// </summary>
public class TransformWorldPositionToRectTransformPosition : Singleton<TransformWorldPositionToRectTransformPosition> {
	public float referenceAspect = 16f / 9f;
	[HideInInspector]
	public float aspectDiffrence;

	private void Awake() {
		aspectDiffrence = (float)Screen.width / Screen.height - referenceAspect;
	}
}
