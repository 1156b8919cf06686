/*
 * Hides a GameObject by adding a transparent, non-interactive CanvasGroup, and shows it again by
 * destroying that CanvasGroup.
 */
using UnityEngine;

public class ShowHideGameObject : Singleton<ShowHideGameObject>
{
	public void HideGameObject(GameObject gameobject)
	{
		CanvasGroup canvasGroup;

		canvasGroup = gameobject.AddComponent<CanvasGroup>();
		canvasGroup.alpha = 0;
		// Alpha alone only makes it invisible, so raycasts and interaction are also turned off to
		// stop it taking clicks.
		canvasGroup.blocksRaycasts = false;
		canvasGroup.interactable = false;
	}

	public void ShowGameObject(GameObject gameobject)
	{
		Destroy(gameobject.GetComponent<CanvasGroup>());
	}
}
