using DG.Tweening;
using I2.Loc;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;

public partial class TournamentPanel : Singleton<TournamentPanel>
{
    public void ShowPanel(bool isSmall)
    {
        BAB = true;

        Singleton<PanelManager>.Instance.ShowPanel(gameObject, "Turnieje - liga 1", Background.Large, Panel.Tournament, isSmall, Direction.Right,
            (panelGameObject) => { panelCreated(panelGameObject); InformationInPanel(isSmall); }, null,
            (button) => ShowResultsOfTournament(button),
            () => ShowGlobalRanking(gameObject),
            () => BAB = false,
            false, false, false, true, Singleton<Tournaments>.Instance.GetLeague());
    }

    void InformationInPanel(bool isSmall)
    {
        // The previous standings are cached in AAAB so a later open animates from what was last
        // shown, not from the stored previous results again.
        if (AAAB == null)
        {
            AAAB = Singleton<Tournaments>.Instance.GetResults(Singleton<Tournaments>.Instance.GetPreviousTime());
        }
        Dictionary<string, long> results = Singleton<Tournaments>.Instance.GetResults(Singleton<Tournaments>.Instance.GetTime());

        // Maps the player's index to a 0..1 scroll position, 1 for first place and 0 for last.
        // With 5 entries and the player at index 1 this is 1 - 1/4 = 0.75. A single entry divides
        // 0 by 0 here, and a nick that is not listed gives index -1 and a value above 1.
        float value = 1f - (((float)Enumerable.ToList(results.Keys).IndexOf(Singleton<Player>.Instance.nick)) / (float)(results.Count - 1));

        if (!isSmall)
        {
            StartCoroutine(Singleton<PanelManager>.Instance.SetScrollRect(B.scrollRect, value));
        }

        for (int i = 0; i < AAAB.Count; i++)
        {
            KeyValuePair<string, long> pair = AAAB.ElementAt(i);

            // The small view reuses rows created by an earlier full open, so it requires BBB to
            // already hold a row for every nick.
            TournamentPlayerUI player = isSmall ? BBB[pair.Key] : Instantiate(B.tournamentPlayerPrefab, B.tournamentPlayerPrefab.transform.parent);

            int place = i + 1;

            player.nick.text = pair.Key;
            player.points.text = pair.Value.ToString();
            player.background.SetActive(string.Equals(Singleton<Player>.Instance.nick, pair.Key));

            if (!isSmall)
            {
                BBB[pair.Key] = player;
                TournamentEffect effect = Singleton<Tournaments>.Instance.GetTournamentEffect(place);
                int league = Singleton<Tournaments>.Instance.GetLeague();
                // Cup and league text show the league the player will end up in. A higher league
                // number is a lower tier, so a fall adds one and a promotion subtracts one.
                switch (effect)
                {
                    case TournamentEffect.Fall:
                        league++;
                        player.greenArrow.SetActive(false);
                        player.redArrow.SetActive(true);
                        break;
                    case TournamentEffect.Promotion:
                        league--;
                        player.greenArrow.SetActive(true);
                        player.redArrow.SetActive(false);
                        break;
                    default:
                        player.greenArrow.SetActive(false);
                        player.redArrow.SetActive(false);
                        break;
                }

                player.cup.sprite = GetCup(league);
                player.league.text = league.ToString();
                player.place.text = (i + 1).ToString();
                string crystals = " " + Sprites.crystalsSprite;
                player.reward.text = Singleton<Tournaments>.Instance.GetRewardInCrystals(place) + crystals;
            }

            // The new rank comes from the order of the current results. A nick missing from them
            // gives 0, which always differs from place and starts a move animation.
            int oldPlace = Enumerable.ToList(results.Keys).IndexOf(pair.Key) + 1;

            ABB = true;

            // Rows only move when the rank changed between the previous and current standings.
            if (place != oldPlace)
            {
                StartCoroutine(MoveAnimation(player.GetComponent<RectTransform>(), place, oldPlace));
            }

            if (!isSmall)
            {
                StartCoroutine(ChangeParentOfPromotionFallAndReward(player));
            }

            StartCoroutine(UpdateNumber(player.points, pair.Value, results[pair.Key]));
        }

        B.tournamentPlayerPrefab.gameObject.SetActive(false);

        B.pointsMoney.text = DisplayedAmount.GetDisplayedAmount(Singleton<Tournaments>.Instance.GetMoneyPoints());
        B.pointsTaps.text = DisplayedAmount.GetDisplayedAmount(Singleton<Tournaments>.Instance.GetTapPoints());
        B.pointsCars.text = DisplayedAmount.GetDisplayedAmount(Singleton<Tournaments>.Instance.GetCarPoints());
        B.pointsTasks.text = DisplayedAmount.GetDisplayedAmount(Singleton<Tournaments>.Instance.GetTaskPoints());

        B.points.text = LocalizationManager.GetTextTranslation("Punkty") + ": " + Singleton<Tournaments>.Instance.GetSumOfPoints();

        // This must stay last, because the loop above reads the old standings from AAAB before
        // they are replaced.
        AAAB = results;
    }

    public void ClearPreviousResults()
    {
        // The next open reloads the previous standings. Calling this while AAAB is null throws.
        AAAB.Clear();
        AAAB = null;
    }

#if BB_OBFUSCATOR_DECOYS // a repeat: TournamentPanel.Animations.cs holds the built UpdateTimeLeft
    IEnumerator UpdateTimeLeft(TextMeshProUGUI timeLeft)
    {
        while (BAB)
        {
            // Seconds left before the tournament ends. Once it reaches zero the panel is reloaded
            // and this loop stops.
            float time = (float)(Singleton<Tournaments>.Instance.GetTimeLeft() - Singleton<Tournaments>.Instance.GetDateTime());

            if (time <= 0)
            {
                ShowLoadingPanel();
                ShowTournamentPanel();
                yield break;
            }

            int timeInt = (int)time;

            string displayedTime = "";

            // Hours are shown alone when at least one is left, so 7265 s displays as "2h".
            int hours = timeInt / 3600;

            if (hours > 0)
            {
                displayedTime = hours + "h";
            }
            else
            {

                int minutes = timeInt / 60;

                int seconds = timeInt % 60;

                string secondsToDisplay = seconds < 10 ? ("0" + seconds) : seconds.ToString();
                if (minutes > 0)
                {
                    displayedTime = minutes + "m " + secondsToDisplay + "s";
                    // Inside this branch minutes is at least 1, so the tick sound plays only from
                    // 1m 19s down to 1m 00s.
                    if ((minutes == 0 && seconds == 0) || (minutes == 1 && seconds < 20))
                    {
                        Singleton<Sounds>.Instance.SpawnSound(SoundName.Analog0123FlapClock4);
                    }
                }
                else
                {
                    displayedTime = "00m " + secondsToDisplay + "s";
                    if (minutes == 0 && seconds >= 30 && seconds <= 59)
                    {
                        Singleton<Sounds>.Instance.SpawnSound(SoundName.Analog0123FlapClock4);
                    }
                }
            }
            timeLeft.text = displayedTime;
            yield return new WaitForSeconds(1f);
        }
    }
#endif

    IEnumerator UpdateNumber(TextMeshProUGUI points, long oldNumber, long desiredNumber, string additionalText = "")
    {
        while (oldNumber != desiredNumber)
        {
            long difference = desiredNumber - oldNumber;
            // Each step covers a tenth of the gap, then moves one unit at a time under 10. For
            // example 0 to 100 shows 10, 19, 27 and so on every 0.1 s, and it always reaches the
            // target exactly.
            long value = System.Math.Abs(difference) < 10 ? System.Math.Sign(difference) : difference / 10;

            oldNumber += value;
            points.text = oldNumber + additionalText;
            yield return new WaitForSeconds(0.1f);
        }
        ABB = false;
    }
}
