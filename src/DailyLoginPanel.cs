/*
 * Shows DailyLogin's reward table in a panel. ShowPanel updates the table before building the
 * panel. SetPanel wires the collect button once and then draws the rows through the same refresh
 * that PanelManager calls later. Refresh is a coroutine, started with the seconds until the next
 * reward unlocks. When it wakes it updates the table, redraws the panel if it is open, and asks
 * DailyLogin for the next unlock time.
 */
using System.Collections;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The daily login ladder: each reward with its prize and state; the collect button takes the
/// first collectable one. Refresh waits until the next reward unlocks and marks it.
/// </summary>
public class DailyLoginPanel : Singleton<DailyLoginPanel>
{
    public void ShowPanel()
    {
        // The table is brought up to date first, so the first draw shows current states.
        Singleton<DailyLogin>.Instance.UpdateDataInRewardsTable();
        Singleton<PanelManager>.Instance.ShowPanel(gameObject, "Codzienna nagroda", Background.MediumToLarge, Panel.DailyLogin, true, Direction.Left, SetPanel, RefreshPanel, null, null, null, false, false);
    }

    private void SetPanel(GameObject panel)
    {
        panel.transform.Find("Collect").GetComponent<Button>().onClick.AddListener(Singleton<DailyLogin>.Instance.CollectReward);
        RefreshPanel(panel);
    }

    private void RefreshPanel(GameObject panel)
    {
        DailyLoginReward[] rewards = Singleton<DailyLogin>.Instance.rewards;
        bool allTicks = Singleton<DailyLogin>.Instance.AllRewardsWereCollected();
        for (int i = 0; i < rewards.Length; i++)
        {
            // Rows are found by index under "Rewards", so the prefab needs children named 0 up to
            // the reward count less one.
            Transform row = panel.transform.Find("Rewards/" + i);
            row.Find("Prize").GetComponent<TextMeshProUGUI>().text = GetPrizeText(rewards[i]);
            // Once every reward was collected, all ticks show whatever each reward's state is.
            row.Find("Tick").gameObject.SetActive(allTicks || rewards[i].state == RewardState.Collected);
        }
        panel.transform.Find("Collect").GetComponent<Button>().interactable = Singleton<DailyLogin>.Instance.CanRewardBeCollected();
    }

    private string GetPrizeText(DailyLoginReward reward)
    {
        // Crystals take precedence over fans, and fans over money; a reward with neither shows the
        // money multiplier inside the hours text.
        if (reward.crystalsPrize > 0)
            return reward.crystalsPrize + " " + Sprites.crystalsSprite;
        if (reward.fansPrize > 0)
            return reward.fansPrize + " " + Sprites.fansSprite;
        return LocalizationManager.GetTextTranslation("Zarobek za /1/h").Replace("/1/", reward.moneyPrizeMultiplier.ToString()) + " " + Sprites.moneySprite;
    }

    public IEnumerator Refresh(float secondsToNextReward)
    {
        yield return new WaitForSeconds(secondsToNextReward);
        Singleton<DailyLogin>.Instance.UpdateDataInRewardsTable();
        Singleton<PanelManager>.Instance.TryToRefreshPanel(Panel.DailyLogin);
        Singleton<DailyLogin>.Instance.UpdateNearestTimeAfterPlayerCanAcceptReward();
    }
}
