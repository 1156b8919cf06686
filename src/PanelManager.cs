/*
 * Coroutines that bind a ScrollRect to a panel's container and apply that panel's stored vertical
 * scroll position, optionally after a one-frame wait or a reset to the top.
 */
using System.Collections;
using System.Linq;
using UnityEngine.UI;

public partial class PanelManager : Singleton<PanelManager>
{
    public IEnumerator SetScrollRect(Panel panelType, ScrollRect scrollRect, bool shouldScrollElement, bool shouldScrollParent)
    {
        // First throws if no container has this panel type.
        PanelContainer panel = panelContainers.First(a => a.type == panelType);
        panel.scrollRect = scrollRect;

        if (shouldScrollElement)
        {
            yield return null;
        }
        if (shouldScrollParent)
        {
            // In a ScrollRect's vertical normalized position, 1 is the top, so this resets the
            // stored position to the top.
            panel.verticalNormalizedPosition = 1f;
        }

        // Applies the container's stored position to the newly bound scroll rect.
        scrollRect.verticalNormalizedPosition = panel.verticalNormalizedPosition;
    }

    private IEnumerator SetScrollPositionNextFrame(float verticalNormalizedPosition, ScrollRect scrollRect)
    {
        // Waits one frame before applying the given position.
        yield return null;
        scrollRect.verticalNormalizedPosition = verticalNormalizedPosition;
    }
}
