/*
 * Shows a popup for dismissing one worker, who can be dismissed either by paying three times their
 * wages or by watching an ad. Both choices end in Dismiss, which closes the popup, removes the
 * worker and refreshes the worker list.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DismissPanel : Singleton<DismissPanel>
{
    /// <summary>
    /// Holds the worker between ShowPanel and the button callbacks; calling ShowPanel again before
    /// a choice is made replaces it.
    /// </summary>
    private Worker workerToDismiss;

    public void ShowPanel(Worker worker)
    {
        workerToDismiss = worker;
        PanelManager.Instance.ShowPanel(gameObject, string.Empty, Background.Small, Panel.Dismiss, false, null, popupGO => {
            // The cast truncates, so wages of 12.5 give 37.5, shown and charged as 37.
            int monetizationPrice = (int)(workerToDismiss.Wages() * 3);
            Button monetizationButton = popupGO.transform.Find("Pay/Button").GetComponent<Button>();
            monetizationButton.onClick.AddListener(() => Pay(monetizationPrice));
            monetizationButton.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = monetizationPrice + " " + Sprites.moneySprite;
            PayButton payButton = monetizationButton.gameObject.AddComponent<PayButton>();
            payButton.SetTypeAndPrice(PayButtonType.Money, monetizationPrice);
            popupGO.transform.Find("Advertisement/Button").GetComponent<Button>().onClick.AddListener(Advertisement);
        });
    }

    private void Advertisement()
    {
        Ads.Instance.ShowAd(AdvertisementWatched, true);
    }

    private void Pay(int price)
    {
        Dismiss(price);
    }

    private void AdvertisementWatched()
    {
        // A price of 0 skips the money subtraction.
        Dismiss(0);
        AnalyticsEvents.EventsManagerMethods.OnWorkerWasDismissedByWatchingAdvertisement();
    }

    private void Dismiss(int price = 0)
    {
        PanelManager.Instance.TryToClosePanel(Panel.Dismiss);
        HumanResources.Instance.DismissWorker(workerToDismiss);
        PanelManager.Instance.TryToRefreshPanel(Panel.AllWorkers);
        if (price > 0) Player.SubtractMoney(price);
    }
}
