/*
 * Coroutines that apply a scroll position one frame later, or rerun a panel's refresh callback
 * after a delay if it is still visible.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Linq;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class PanelManager : Singleton<PanelManager> {

    #region Ienumerator
    IEnumerator SetVerticalScrollPosition(float position, ScrollRect scrollRect) {
        yield return null;
        scrollRect.verticalNormalizedPosition = position;
    }
    IEnumerator RefreshPanelDelayed(float timeToWait, Panel panel) {
        yield return new WaitForSeconds(timeToWait);
        // A panel hidden during the wait is not refreshed.
        if (IsPanelVisible(panel)) {
            // First throws when no container has this panel type.
            PanelContainer container = panelContainers.First(x => x.type == panel);
            if (container.refreshPanel != null)
                container.refreshPanel.Invoke(container.panelGameObjectsContainer.panel);
        }
    }
    #endregion
}
