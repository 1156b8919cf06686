/*
 * Sets up the tournament panel once the panel manager reports it created, by registering one
 * callback for when the panel object is created and one for when its information is refreshed. The
 * creation callback stores the panel's UI component in B and the height of one results row in A,
 * then starts two coroutines. The refresh callback either waits, using the coroutine below, until
 * ABB is false, or it shows the information and records the shown time with Tournaments.
 */
using UnityEngine;
using System.Collections;

public partial class TournamentPanel : Singleton<TournamentPanel> 
{
    private void OnTournamentPanelCreated(Panel added)
    {
        if(added == Panel.Tournament) 
        {
            // Unsubscribing here makes the setup run once for each subscription.
            PanelManager.Instance.OnPanelWasCreated -= OnTournamentPanelCreated;

            bool informationOn = true;

            void AddCreatedCallback(GameObject go)
            {
                B = go.GetComponent<TournamentPanelUI>();

                // informationOn never changes, so this always passes false.
                InformationInPanel(!informationOn);

                StartCoroutine(UpdateTimeLeft(B.timeLeft));

                // One row's vertical step is cell height plus spacing, for example 80 + 10 = 90.
                A = B.resultsContainer.cellSize.y + B.resultsContainer.spacing.y;

                StartCoroutine(OnPanelWasInstantiated());
            }

            void AddDestroyedCallback(GameObject go)
            {
                if(ABB) 
                {
                    // Returning here skips the save and send, and the refresh is retried later.
                    StartCoroutine(RefreshInformationInPanelWhenItsPossible());
                    return;
                }

                InformationInPanel(true);

                Tournaments.Instance.SaveTimeWhenPanelWasShown();
                Tournaments.Instance.TryToSendEvent();
            }

            SetPanelCreatedCallback(AddCreatedCallback);

            SetInformationRefreshedCallback(AddDestroyedCallback);
        }
    }
}

//INFORMATION
public partial class TournamentPanel
{
    private IEnumerator RefreshInformationInPanelWhenItsPossible() 
    {
        // Checks once per frame.
        while(ABB)
        {
            yield return null;
        }

        // Skips the refresh if tournaments were turned off while waiting.
        if(!Tournaments.Instance.IsOn()) 
        {
            yield break;
        }

        PanelManager.Instance.TryToRefreshInformationInPanel(Panel.Tournament);
    }
}
