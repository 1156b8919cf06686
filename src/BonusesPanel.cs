/*
 * Draws the bonuses panel and keeps it current. PanelManager calls SetPanel when it opens,
 * RefreshPanel when it is refreshed and OnClosePanel when it closes, and the panel field doubles
 * as the sign that it is open. Each refresh rewrites every row from Bonuses and rewires its buy
 * button; a purchase runs the bonus's action and then asks for a refresh. A coroutine ticking once
 * a second shows the time left on the earnings bonus while the panel stays open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bonuses shop: one row per bonus of Bonuses, in its order. A row's buy button takes the price
/// (crystals, or an ad for the advertisement bonus) and then runs the bonus's action; a crystal price
/// the player cannot pay leaves the button off.
/// </summary>
public class BonusesPanel : Singleton<BonusesPanel>
{
    /// <summary>
    /// Null while the panel is closed; AddBonusToAnimate and the countdown test it to know whether
    /// the panel is showing.
    /// </summary>
    private GameObject panel;
    private TextMeshProUGUI bonusToEarningsTimeLeft;
    /// <summary>
    /// Set while the countdown coroutine runs, so opening the panel again starts no second one.
    /// </summary>
    private bool bonusToEarningsTimeLeftIsUpdated;
    /// <summary>
    /// Row indexes waiting to pulse; the list is emptied after playing and on close.
    /// </summary>
    private readonly List<int> bonusesToAnimate = new List<int>();
    /// <summary>
    /// Cached and reused on every tick of the countdown.
    /// </summary>
    private readonly WaitForSeconds oneSecondWait = new WaitForSeconds(1f);

    public void ShowPanel()
    {
        Singleton<PanelManager>.Instance.ShowPanel(gameObject, "Bonusy", Background.Large, Panel.Bonuses, true, Direction.Left, SetPanel, RefreshPanel, null, null, OnClosePanel, false, false);
        Singleton<Tutorial>.Instance.TryToShow(TutorialStep.Bonuses, null, 0f);
    }

    private void SetPanel(GameObject _panel)
    {
        panel = _panel;
        bonusToEarningsTimeLeft = panel.transform.Find("Bonus to earnings time left").GetComponent<TextMeshProUGUI>();
        RefreshPanel(panel);
        if (ShouldShowBonusToEarningsTimeLeft())
        {
            StartCoroutine(UpdateBonusToEarningsTimeLeft());
        }
    }

    private void RefreshPanel(GameObject _panel)
    {
        List<Bonus> bonuses = Singleton<Bonuses>.Instance.bonuses;
        for (int i = 0; i < bonuses.Count; i++)
        {
            // Rows are found by their index as child names, "Bonuses/0", "Bonuses/1" and so on, so
            // the children must follow the order of Bonuses.bonuses.
            SetRow(_panel.transform.Find("Bonuses/" + i), bonuses[i]);
        }
    }

    private void SetRow(Transform row, Bonus bonus)
    {
        if (bonus.type == BonusType.Money)
        {
            // The price of a money bonus follows the current income, so it is worked out again on
            // every refresh.
            bonus.moneyPrice = Singleton<Bonuses>.Instance.GetIncome(bonus.feature);
        }
        row.Find("Title").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation(bonus.title);
        // The /1/ placeholder in the description becomes the money price with the money sprite.
        row.Find("Description").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation(bonus.description).Replace("/1/", DisplayedAmount.GetDisplayedAmount(bonus.moneyPrice) + " " + Sprites.moneySprite);
        row.Find("Improvement").GetComponent<TextMeshProUGUI>().text = bonus.ShouldDisplayDescriptionOfAddedImprovement() ? bonus.GetDescriptionOfAddedImprovement() : string.Empty;

        Button buy = row.Find("Buy").GetComponent<Button>();
        TextMeshProUGUI price = row.Find("Buy/Text").GetComponent<TextMeshProUGUI>();
        // Rows are set again on each refresh, so old listeners are removed to keep one click from
        // buying several times.
        buy.onClick.RemoveAllListeners();
        if (bonus.MaxLevel())
        {
            buy.interactable = false;
            price.text = LocalizationManager.GetTextTranslation("MAX");
            return;
        }
        buy.interactable = Singleton<Bonuses>.Instance.CanBuy(bonus);
        if (bonus.priceType == BonusPriceType.Advertisement)
        {
            price.text = Sprites.advertisementSprite;
            // Buy runs only from the ad's callback, after the ad has been shown.
            buy.onClick.AddListener(() => Singleton<Ads>.Instance.ShowAd(() => Buy(bonus), true));
        }
        else
        {
            price.text = bonus.GetPrice() + " " + Sprites.crystalsSprite;
            buy.onClick.AddListener(() => BuyWithCrystals(bonus));
            // The PayButton gets its price only when the bonus can be bought.
            if (buy.interactable)
            {
                buy.GetComponent<PayButton>().SetTypeAndPrice(PayButtonType.Crystals, bonus.GetPrice());
            }
        }
    }

    private void BuyWithCrystals(Bonus bonus)
    {
        // Checked again at click time, since crystals or levels may have changed since the row was
        // drawn.
        if (!Singleton<Bonuses>.Instance.CanBuy(bonus) || bonus.MaxLevel())
        {
            return;
        }
        // When the crystals cannot be taken, nothing is bought.
        if (!Player.SubtractCrystals(bonus.GetPrice()))
        {
            return;
        }
        Buy(bonus);
    }

    private void Buy(Bonus bonus)
    {
        Singleton<Bonuses>.Instance.GetUnityActionForBuyButton(bonus).Invoke();
        // The refresh redraws every row, showing the new level and price.
        Singleton<PanelManager>.Instance.TryToRefreshPanel(Panel.Bonuses);
    }

    private void OnClosePanel()
    {
        panel = null;
        // Pulses queued while the panel was open are dropped on close.
        bonusesToAnimate.Clear();
    }

    /// <summary>
    /// The row of a levelled bonus just bought pulses once when the panel is refreshed.
    /// </summary>
    public void AddBonusToAnimate(int index)
    {
        // When the panel is closed the index just waits; every queued index pulses on the next
        // call made while it is open.
        bonusesToAnimate.Add(index);
        if (panel != null)
        {
            foreach (int i in bonusesToAnimate)
            {
                StartCoroutine(Singleton<PanelManager>.Instance.StartPulseNotLoopAnimation(panel.transform.Find("Bonuses/" + i).GetComponent<Animator>()));
            }
            bonusesToAnimate.Clear();
        }
    }

    public bool ShouldShowBonusToEarningsTimeLeft()
    {
        return panel != null && !bonusToEarningsTimeLeftIsUpdated;
    }

    /// <summary>
    /// Shows the seconds left, from the device clock, once a second while the panel is open and the
    /// bonus is on; then it clears the text if the panel is still open and frees the flag for the
    /// next run.
    /// </summary>
    public IEnumerator UpdateBonusToEarningsTimeLeft()
    {
        bonusToEarningsTimeLeftIsUpdated = true;
        while (panel != null && Singleton<Bonuses>.Instance.BonusToEarningsIsOn())
        {
            bonusToEarningsTimeLeft.text = DisplayedLeftTime.WithoutSquareBrackets((float)(Singleton<Bonuses>.Instance.timeWhenBonusToEarningsWillFinish - DateTime.UtcNow).TotalSeconds);
            yield return oneSecondWait;
        }
        if (panel != null)
        {
            bonusToEarningsTimeLeft.text = string.Empty;
        }
        bonusToEarningsTimeLeftIsUpdated = false;
    }
}
