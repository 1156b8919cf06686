using DG.Tweening;
using I2.Loc;
using System.Collections;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class TournamentPanel : Singleton<TournamentPanel>
{
    public void ShowResultsPanel()
    {
        Singleton<PanelManager>.Instance.ShowPanel(gameObject, string.Empty, Background.MediumOrange, Panel.TournamentResults, true, Direction.Right, resultsUI =>
        {
            var resultsPanelUI = resultsUI.GetComponent<TournamentResultsUI>();
            // Position is 1-based: the player's index in the results keys plus one, so a nick
            // absent from the results gives 0.
            int playerPosition = Singleton<Tournaments>.Instance.GetResults(1f).Keys.ToList().IndexOf(Singleton<Player>.Instance.nick) + 1;
            resultsPanelUI.result.text = LocalizationManager.GetTextTranslation("Zająłeś /1/ miejsce w turnieju.").Replace("/1/", playerPosition.ToString()) + "\n";
            var effect = Singleton<Tournaments>.Instance.GetTournamentEffect(playerPosition);
            switch (effect)
            {
                case TournamentEffect.Promotion:
                    resultsPanelUI.result.text += "<color=" + SharedData.lessLightGreen + ">" + LocalizationManager.GetTextTranslation("To miejsce oznacza awans do wyższej ligi.") + "</color>";
                    Singleton<Sounds>.Instance.PlaySound(SoundName.CongratulationsAndAchievement);
                    break;
                case TournamentEffect.None:
                    resultsPanelUI.result.text += LocalizationManager.GetTextTranslation("To miejsce oznacza utrzymanie się w lidze.");
                    break;
                case TournamentEffect.Fall:
                    resultsPanelUI.result.text += "<color=red>" + LocalizationManager.GetTextTranslation("To miejsce oznacza spadek do niższej ligi.") + "</color>";
                    Singleton<Sounds>.Instance.PlaySound(SoundName.CompanyTaskError);
                    break;
                default:
                    break;
            }
            resultsPanelUI.result.text += "\n" + LocalizationManager.GetTextTranslation("Odbierz nagrodę") + ":";

            var reward = Singleton<Tournaments>.Instance.GetRewardInCrystals(playerPosition);
            // Each call adds another listener, so showing the panel again stacks extra rain
            // animations on one click.
            resultsPanelUI.collect.onClick.AddListener(() =>
            {
                Player.AddCrystals(reward, AnalyticsEvents.SourceOfCrystalEarnings.Tournament);
                Singleton<Tournaments>.Instance.ApplyEffect(effect);
                Singleton<PanelManager>.Instance.TryToClosePanel(Panel.TournamentResults);
                Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Tournament);
                Singleton<RainAnimation>.Instance.Play(CurrencyAnimType.Crystals, 242f);
                Singleton<RainAnimation>.Instance.Play(CurrencyAnimType.Money, 782f);
            });
            resultsPanelUI.reward.text = LocalizationManager.GetTextTranslation("Odbierz") + " " + reward.ToString() + " " + Sprites.crystalsSprite;
            resultsPanelUI.league.text = Singleton<Tournaments>.Instance.GetLeague().ToString();
            if (effect != TournamentEffect.None)
            {
                // A lower league number is the higher league, so promotion subtracts one and a
                // fall adds one.
                int league = Singleton<Tournaments>.Instance.GetLeague() + ((effect == TournamentEffect.Promotion) ? -1 : 1);
                resultsPanelUI.oldCup.sprite = GetCup(Singleton<Tournaments>.Instance.GetLeague());
                resultsPanelUI.newCup.sprite = GetCup(league);
                resultsPanelUI.oldCup.transform.DOShakePosition(AB, 50, 10, 90f, false, true);
                resultsPanelUI.oldCup.transform.DOShakeRotation(AB, 90f, 10, 90f);
                // The delay makes the new cup's 1.25-second fade end together with the old cup's
                // shake, which lasts AB seconds; for example, AB = 2 starts the fade at 0.75 s.
                resultsPanelUI.newCup.DOFade(1f, 1.25f).SetDelay(AB - 1.25f).OnComplete(() =>
                {
                    switch (effect)
                    {
                        case TournamentEffect.Promotion:
                            resultsPanelUI.oldCup.rectTransform.DOShakeAnchorPos(AB, new Vector2(50, 100), 10, 90f, false);
                            break;
                        case TournamentEffect.Fall:
                            resultsPanelUI.oldCup.rectTransform.DOShakeAnchorPos(AB, new Vector2(100, 50), 10, 90f, false);
                            break;
                    }
                });
            }
        }, null, null, null, null, false, true, false, true, null);
    }


    public void ShowEnterNickPanel()
    {
        Singleton<PanelManager>.Instance.ShowPanel(gameObject, string.Empty, Background.MediumWithCountry, Panel.EnterNick, true, Direction.Right, null, null, null, null, () =>
        {
            // Retries the tournament panel only after a nick is set; closing without one shows
            // nothing more.
            if (Singleton<Player>.Instance.WasNickEntered())
                Singleton<Tournaments>.Instance.TryToShowPanel();
        }, false, false, false, true, null);
    }

    public Sprite GetCup(int league)
    {
        // Thresholds run from the highest number down: 8 and above give bronze, 5 to 7 silver, 2
        // to 4 gold, and 1 or below blue.
        if (league >= 8) return bronzeCup;
        if (league >= 5) return silverCup;
        if (league >= 2) return goldCup;
        return blueCup;
    }

#if BB_OBFUSCATOR_DECOYS // a repeat: TournamentPanel.Refresh.cs holds the built RefreshInformationInPanelWhenItsPossible
    IEnumerator RefreshInformationInPanelWhenItsPossible()
    {
        // Polls every frame until tournament data exists, since refreshing before that has nothing
        // to show.
        while (!Singleton<Tournaments>.Instance.IsTournamentsDataAvailable())
            yield return null;

        float rankingInterval = 0.25f;
        while (true)
        {
            yield return new WaitForSeconds(rankingInterval);
            // Ends the loop for good when the refresh reports false; nothing in this method
            // restarts it.
            if (!Singleton<Tournaments>.Instance.RefreshInformationInPanel(true)) 
                yield break;

            // The ranking label fades in while progress is at or below the promotion points and
            // fades out above them; BAB records the faded-out state so each fade starts only once
            // per change.
            if (Singleton<Tournaments>.Instance.GetPlayerProgress() <= Singleton<Tournaments>.Instance.GetPromotionPoints())
            {
                if (BAB)
                {
                    BAB = false;
                    B.rankingLabel.DOFade(1, 0.15f);
                }
            }
            else
            {
                if (!BAB)
                {
                    BAB = true;
                    B.rankingLabel.DOFade(0, 0.15f);
                }
            }
            
            foreach (var player in B.entries)
            {
                // Sibling index 1 + position is the expected slot; any entry found elsewhere is
                // moved to its ranking content.
                if (player.root.transform.parent.GetSiblingIndex() != 1 + player.ugui_entryID_position)
                    StartCoroutine(ChangeParentOfPromotionFallAndReward(player));
            }

            yield return null;
        }
    }
#endif
    IEnumerator ChangeParentOfPromotionFallAndReward(TournamentPlayerUI player)
    {
#if BB_OBFUSCATOR_DECOYS // the rows of another version (rankingContents, root, ugui_entryID_position exist nowhere)
        var parent = B.rankingContents[player.ugui_entryID_position];

        // The entry's parent object is moved, not the entry itself, so sibling indices refer to
        // that parent.
        player.root.transform.parent.SetParent(parent.transform);

        // Steps through sibling indices 0, 1, 2 with pauses of 0.5 s and 0.55 s, ending at index
        // 2.
        player.root.transform.parent.SetSiblingIndex(0);
        yield return new WaitForSeconds(0.5f);
        player.root.transform.parent.SetSiblingIndex(1);
        yield return new WaitForSeconds(0.55f);
        player.root.transform.parent.SetSiblingIndex(2);
#else
        // One frame passes so the row's parent is the results container before its fixed parts
        // are moved there.
        yield return null;
        player.ChangeParentOfNotAnimatingObjects();
#endif
    }

    void Move(RectTransform target, int oldIndex, int newIndex)
    {
        // Positive when moving to a smaller index: going from index 3 to 1 raises the target by 2
        // * A.
        float offset = (oldIndex - newIndex) * A;
        target.DOAnchorPosY(target.anchoredPosition.y + offset, AB, false);
    }
}
