/*
 * Each panel type has one PanelContainer, created on first show and then reused, which holds its
 * callbacks and the objects on screen. ShowPanel destroys a visible panel of the same type before
 * building the new one, so showing a type again replaces it. TryToClosePanel destroys the objects
 * and then runs onClosePanel. The refresh methods call the stored callbacks only while the panel
 * is visible. A separate backgroundOnly object covers the screen between panels and is removed by
 * the next show or close.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// Shows one panel of each type at a time over the game: its background, its header with the title and
/// the close button, and the panel itself, made from the panel's prefab and set up by the caller.
/// </summary>
public partial class PanelManager : Singleton<PanelManager> {
	[HideInInspector]
	public List<PanelContainer> panelContainers = new List<PanelContainer>();
	private GameObject backgroundOnly;
	/// <summary>
	/// Raised after a panel's objects exist but before setPanel fills them in.
	/// </summary>
	public event UnityAction<Panel> OnPanelWasCreated;

	/// <summary>
	/// Runs onPanelShown after the panel is built and set up. It passes no header action and leaves
	/// closeOnEmptyClick off.
	/// </summary>
	public void ShowPanel(GameObject caller, string title, Background background, Panel panel, bool hide, Direction? direction,
		UnityAction<GameObject> setPanel, UnityAction<GameObject> refreshPanel, UnityAction<GameObject> refreshInformationInPanel,
		UnityAction onPanelShown, UnityAction onClosePanel, bool blackLayer, bool asChild) {
		ShowPanel(caller, title, background, panel, hide, direction, setPanel, refreshPanel, refreshInformationInPanel, null, onClosePanel,
			blackLayer, asChild, false);
		if (onPanelShown != null)
			onPanelShown();
	}

	public void ShowPanel(GameObject caller, string title, Background background, Panel panel, bool destroyCurrentPanel = false, Direction? direction = null,
		UnityAction<GameObject> setPanel = null, UnityAction<GameObject> refreshPanel = null, UnityAction<GameObject> refreshInformationInPanel = null,
		UnityAction headerButtonAction = null, UnityAction onClosePanel = null, bool blackLayer = false, bool asChild = false,
		bool closeOnEmptyClick = false, bool showInFront = false, int? headerNumber = null, bool isEscapable = true,
		Direction? closeButtonDirection = null, UnityAction<GameObject> headerButtonEvent = null) {
		// A bare background left by ShowOnlyBackgroundForPanel or ShowEmptyTab is always removed
		// first.
		HideBackgroundOnly();
		PanelContainer container = panelContainers.FirstOrDefault(x => x.type == panel);
		if (container == null) {
			container = new PanelContainer { type = panel };
			panelContainers.Add(container);
		}
		else if (container.IsVisible()) {
			DestroyPanelObjects(container);
		}
		// Callbacks are replaced on every show, so a later show passing null clears the earlier
		// ones.
		container.refreshPanel = refreshPanel;
		container.refreshInformationInPanel = refreshInformationInPanel;
		container.onClosePanel = onClosePanel;

		PanelGameObjectsContainer objects = new PanelGameObjectsContainer();
		// asChild puts the objects under the caller instead of the manager, so they are also
		// destroyed along with the caller.
		Transform parent = asChild ? caller.transform : transform;
		if (blackLayer)
			objects.backgroundBehindPanel = Instantiate(Resources.Load<GameObject>("Panels/Backgrounds/" + Background.TransparentBlack), parent);
		objects.panelBackground = Instantiate(Resources.Load<GameObject>("Panels/Backgrounds/" + background), parent);
		Text header = objects.panelBackground.transform.Find("Title").GetComponent<Text>();
		// An empty title gives an empty header. A number then replaces every trailing digit:
		// "Level 12" with headerNumber 4 becomes "Level 4".
		header.text = string.IsNullOrEmpty(title) ? string.Empty : LocalizationManager.GetTextTranslation(title);
		// The header's number (the tournament panel's league) stands in for the number the title ends with.
		if (headerNumber.HasValue)
			header.text = header.text.TrimEnd("0123456789".ToCharArray()) + headerNumber.Value;
		container.closeButton = objects.panelBackground.transform.Find("Close").GetComponent<Button>();
		// The close button closes by type, so it closes whichever panel of that type is showing at
		// the time.
		container.closeButton.onClick.AddListener(() => TryToClosePanel(panel));
		if (headerButtonAction != null)
			objects.panelBackground.transform.Find("Header button").GetComponent<Button>().onClick.AddListener(headerButtonAction);
		if (headerButtonEvent != null)
			headerButtonEvent(objects.panelBackground);
		if (closeOnEmptyClick)
			objects.panelBackground.transform.Find("Empty space").GetComponent<Button>().onClick.AddListener(() => TryToClosePanel(panel));
		// The panel is a child of its background, so destroying the background in
		// DestroyPanelObjects removes both.
		objects.panel = Instantiate(Resources.Load<GameObject>("Panels/" + panel), objects.panelBackground.transform);
		objects.panel.name = panel.ToString();
		container.panelGameObjectsContainer = objects;

		if (OnPanelWasCreated != null)
			OnPanelWasCreated(panel);
		if (setPanel != null)
			setPanel(objects.panel);
	}

	/// <summary>
	/// Covers the screen with a transparent black layer under the manager and no panel. It stays
	/// until the next show, close or ShowEmptyTab.
	/// </summary>
	public void ShowOnlyBackgroundForPanel(GameObject caller) {
		HideBackgroundOnly();
		backgroundOnly = Instantiate(Resources.Load<GameObject>("Panels/Backgrounds/" + Background.TransparentBlack), transform);
	}

	private void HideBackgroundOnly() {
		if (backgroundOnly != null)
			Destroy(backgroundOnly);
		backgroundOnly = null;
	}

	public bool IsPanelVisible(Panel panel) {
		return panelContainers.Any(x => x.type == panel && x.IsVisible());
	}

	/// <summary>
	/// Closing a type that is absent or not visible does nothing beyond removing the bare
	/// background.
	/// </summary>
	public void TryToClosePanel(Panel panel) {
		HideBackgroundOnly();
		PanelContainer container = panelContainers.FirstOrDefault(x => x.type == panel);
		if (container == null || !container.IsVisible())
			return;
		DestroyPanelObjects(container);
		// onClosePanel runs only after the panel's objects are destroyed.
		if (container.onClosePanel != null)
			container.onClosePanel.Invoke();
	}

	private void DestroyPanelObjects(PanelContainer container) {
		// The scroll position is stored in the container before the scroll view is destroyed.
		if (container.scrollRect != null)
			container.verticalNormalizedPosition = container.scrollRect.verticalNormalizedPosition;
		// Destroying the two background objects is enough, since the panel itself is a child of
		// panelBackground.
		Destroy(container.panelGameObjectsContainer.backgroundBehindPanel);
		Destroy(container.panelGameObjectsContainer.panelBackground);
		container.panelGameObjectsContainer = new PanelGameObjectsContainer();
		container.scrollRect = null;
	}

	/// <summary>
	/// A positive wait defers the refresh to a coroutine; zero or less refreshes at once.
	/// </summary>
	public void TryToRefreshPanel(Panel panel, float timeToWait = 0f) {
		if (timeToWait > 0f) {
			StartCoroutine(RefreshPanelDelayed(timeToWait, panel));
			return;
		}
		PanelContainer container = panelContainers.FirstOrDefault(x => x.type == panel);
		if (container != null && container.IsVisible() && container.refreshPanel != null)
			container.refreshPanel.Invoke(container.panelGameObjectsContainer.panel);
	}

	public void TryToRefreshInformationInPanel(Panel panel) {
		PanelContainer container = panelContainers.FirstOrDefault(x => x.type == panel);
		if (container != null && container.IsVisible() && container.refreshInformationInPanel != null)
			container.refreshInformationInPanel.Invoke(container.panelGameObjectsContainer.panel);
	}

	/// <summary>
	/// Only returns SetVerticalScrollPosition's enumerator, which does nothing until it is started
	/// as a coroutine.
	/// </summary>
	public IEnumerator SetScrollRect(ScrollRect scrollRect, float verticalNormalizedPosition) {
		return SetVerticalScrollPosition(verticalNormalizedPosition, scrollRect);
	}

	public Button GetCloseButton(Panel panel) {
		// First throws if this panel type was never shown.
		return panelContainers.First(x => x.type == panel).closeButton;
	}

	public void ShowEmptyTab(Panel panel) {
		HideBackgroundOnly();
		backgroundOnly = Instantiate(Resources.Load<GameObject>("Panels/Backgrounds/" + Background.LargeWithTabs), transform);
	}

	/// <summary>
	/// The header and background of the company tab on the screen (its tab buttons, fans and name).
	/// </summary>
	public GameObject GetCompanyPanelBackground() {
		List<Panel> companyPanels = Singleton<Company>.Instance.GetCompanyPanels();
		// First throws when no company panel is visible.
		return panelContainers.First(x => companyPanels.Contains(x.type) && x.IsVisible()).panelGameObjectsContainer.panelBackground;
	}

	/// <summary>
	/// The flag is held for 0.4 seconds, so the pulse plays once and is not looped.
	/// </summary>
	public IEnumerator StartPulseNotLoopAnimation(Animator animator) {
		animator.SetBool("Pulse not loop", true);
		yield return new WaitForSeconds(0.4f);
		animator.SetBool("Pulse not loop", false);
	}

}
