using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// One panel type with the objects it shows and the handlers its caller gave when showing it.
/// </summary>
public class PanelContainer {
	public Panel type;
	public PanelGameObjectsContainer panelGameObjectsContainer;
	public ScrollRect scrollRect;
	public float verticalNormalizedPosition = 1f;
	public UnityAction<GameObject> refreshPanel;
	public UnityAction<GameObject> refreshInformationInPanel;
	public UnityAction onClosePanel;
	public Button closeButton;

	public bool IsVisible() {
		return panelGameObjectsContainer.panel != null;
	}
}
