/*
 * Fills the crystal shop panel once PanelManager shows it, since Show passes
 * TryToShowInformationInPanel as the fill callback. Each offer button's sibling index picks both
 * its crystal amount and its store product, so the order of child objects must match both product
 * lists. If store setup failed, the offers are hidden and an error text is shown instead. Any
 * exception while filling closes the panel and opens the server-problem panel.
 */
using I2.Loc;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class BuyingCrystalsPanel : Singleton<BuyingCrystalsPanel>
{
    private GameObject skins;
    private GameObject errorMessage;
    private Button codeButton;

    private void InformationInPanel(GameObject panel)
    {
        skins = panel.transform.Find("Offers container").gameObject;
        errorMessage = panel.transform.Find("Error message").gameObject;

        if (Singleton<BuyingCrystals>.Instance.initializingOfIAPFailed == false)
        {
            foreach (Transform skinButton in skins.transform)
            {
                // The button's sibling index picks the key from the products dictionary, so the
                // button at index 2 gets the third key.
                int skin = Singleton<BuyingCrystals>.Instance.products.Keys.ToList()[skinButton.GetSiblingIndex()];
                skinButton.transform.Find("Amount of crystals").GetComponent<TextMeshProUGUI>().text = DisplayedAmount.GetDisplayedAmountWithSpaces(skin) + Sprites.crystalsSprite;
                GameObject buyingButton = skinButton.transform.Find("Buy").gameObject;

                // The same index picks from the store's product list, so both lists must share one
                // order.
                Product currentProduct = Singleton<BuyingCrystals>.Instance.storeController.products.all[skinButton.GetSiblingIndex()];
                // skin is declared inside the loop, so each listener buys the amount of its own
                // button.
                buyingButton.GetComponent<Button>().onClick.AddListener(delegate { Singleton<BuyingCrystals>.Instance.Buy(skin); });
                buyingButton.transform.Find("Text").GetComponent<Text>().text = currentProduct.metadata.localizedPriceString + " " + currentProduct.metadata.isoCurrencyCode;
            }

            codeButton = panel.transform.Find("Redeem code").GetComponent<Button>();

            if (Singleton<RedeemCode>.Instance.CanRewardBeCollected())
                codeButton.onClick.AddListener(Singleton<RedeemCode>.Instance.ShowPanel);
            else
                OnCodeRewardCannotBeCollected();
        }
        else
        {
            skins.SetActive(false);
            errorMessage.SetActive(true);
            errorMessage.GetComponent<Text>().text = LocalizationManager.GetTextTranslation("Nie udało się połączyć ze sklepem");
        }
    }

    private void TryToShowInformationInPanel(GameObject panel)
    {
        try
        {
            InformationInPanel(panel);
        }
        catch
        {
            Singleton<PanelManager>.Instance.TryToClosePanel(Panel.BuyingCrystals);
            ProblemWithServer.showWrongDateInformation = true;
            Singleton<ProblemWithServer>.Instance.TryToShowPanel();
        }
    }

    public void OnCodeRewardCannotBeCollected()
    {
        // codeButton is assigned only on the success path, so calling this before then throws.
        codeButton.gameObject.SetActive(false);
        float distance = 23.5f;
        // Lowering offsetMin's y by 23.5 moves the container's bottom edge down into the space the
        // hidden button leaves.
        skins.GetComponent<RectTransform>().offsetMin -= new Vector2(0.0f, distance);
    }

    public void Show()
    {
        Singleton<PanelManager>.Instance.ShowPanel(gameObject, "Kup kryształy", Background.Large, Panel.BuyingCrystals, true, Direction.Right, TryToShowInformationInPanel, null, null, null, null, false, false);
        AnalyticsEvents.EventsManagerMethods
                .OnBuyingCrystalsPanelWasShown(!Singleton<PanelManager>.Instance.IsPanelVisible(Panel.Bonuses));
    }

    public void OnPurchaseFailed()
    {
        // skins and errorMessage are set only after the panel has been filled once.
        skins.SetActive(false);
        errorMessage.SetActive(true);
        errorMessage.GetComponent<Text>().text = LocalizationManager.GetTextTranslation("Nie udało się zakupić kryształów");
    }
}
