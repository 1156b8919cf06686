/*
 * Handles leaving the company and the one-hour lockout before the player can join another.
 * ShowPanel picks the leave or cannot-leave panel from the player's rank, and DelegateShowPanel
 * wires that panel's button. A successful leave request stores a join time one hour ahead, saves
 * it and calls OnCantJoinCompany. That disables the company menu button and runs two coroutines:
 * one refreshes a countdown text every minute, and the other ends it and re-enables the button
 * when the time is up. Start reloads the saved time and resumes the lockout if it has not yet
 * passed.
 */
using System;
using System.Collections;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LeaveCompany : Singleton<LeaveCompany>
{
    private LeaveCompanyData leaveCompanyData;
    private Button leaveCompanyButton;
    private const float SmallWaitTime = 1f;
    private const float LargeWaitTime = 60f;
    private bool playerIsNotPresident;

    public void ShowPanel()
    {
        // Any rank other than "Prezes" may leave.
        playerIsNotPresident = Singleton<Company>.Instance.player.rank != "Prezes";

        Singleton<PanelManager>.Instance.ShowPanel(gameObject, string.Empty, Background.MediumOrange, playerIsNotPresident ? Panel.LeaveCompany : Panel.CantLeaveCompany, false, null, DelegateShowPanel, null, null, null, null, false, false);
    }

    private void Start()
    {
        leaveCompanyData = Singleton<Player>.Instance.leaveCompanyData;
        leaveCompanyButton = Singleton<Menu>.Instance.leftMenuButtons.FirstOrDefault(button => button.name == "Company button").GetComponent<Button>();

        if (!CanJoinCompany())
            OnCantJoinCompany();
    }

    private void DelegateShowPanel(GameObject panel)
    {
        if (playerIsNotPresident)
            panel.transform.Find("Leave").GetComponent<Button>().onClick.AddListener(ButtonLeaveCompanyOnClick);
        else
            panel.transform.Find("Close").GetComponent<Button>().onClick.AddListener(() => Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CantLeaveCompany));
    }

    private void ButtonLeaveCompanyOnClick()
    {
        Singleton<PanelManager>.Instance.ShowOnlyBackgroundForPanel(gameObject);
        // Closes the panel the player saw while the background stays up, so the screen remains
        // covered during the request.
        Singleton<PanelManager>.Instance.TryToClosePanel(playerIsNotPresident ? Panel.LeaveCompany : Panel.CantLeaveCompany);
        Singleton<ApiManager>.Instance.LeaveCompany(OnRequestSuccess, ProblemWithConnection, ProblemWithServer);
    }

    private void OnRequestSuccess()
    {
        Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Hidden);
        Singleton<CompanyOptions>.Instance.OnCompanyWasDissolvedOrLeftCompany();
        // For example, leaving at 10:00 UTC blocks joining until 11:00 UTC.
        leaveCompanyData.timeWhenPlayerCanJoinCompany = DateTime.UtcNow.AddHours(1);
        Singleton<Player>.Instance.SaveLeaveCompany(leaveCompanyData);
        OnCantJoinCompany();
    }

    private static void ProblemWithConnection()
    {
        Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyOptions);
        Singleton<NoInternetConnection>.Instance.OnNoInternetConnection();
    }

    private static void ProblemWithServer()
    {
        Singleton<ProblemWithServer>.Instance.TryToShowPanel();
    }

    /// <summary>
    /// Reads the stored time, so Start must run before this is called.
    /// </summary>
    public bool CanJoinCompany() => DateTime.UtcNow >= leaveCompanyData.timeWhenPlayerCanJoinCompany;

    private void OnCantJoinCompany()
    {
        leaveCompanyButton.interactable = false;
        Coroutine coroutine = StartCoroutine(UpdateTimeWhenPlayerCanJoinCompanyUI());
        // With 3600 seconds left, the stopper waits 3600 seconds, then ends the refresher through
        // the handle kept above.
        StartCoroutine(StopUICouroutine((float)(leaveCompanyData.timeWhenPlayerCanJoinCompany - DateTime.UtcNow).TotalSeconds, coroutine));
    }

    private IEnumerator UpdateTimeWhenPlayerCanJoinCompanyUI()
    {
        while (true)
        {
            Singleton<Company>.Instance.numberOfUnseenMessagesTextOrTimeWhenCantJoinCompany.text = DisplayedLeftTime.WithoutSquareBracketsAndWithoutZerosOnlyMinutes((float)(leaveCompanyData.timeWhenPlayerCanJoinCompany - DateTime.UtcNow).TotalSeconds);
            // The shown minutes can lag by up to one refresh interval.
            yield return new WaitForSeconds(LargeWaitTime);
        }
    }

    private IEnumerator StopUICouroutine(float seconds, Coroutine coroutine)
    {
        yield return new WaitForSeconds(seconds);
        leaveCompanyButton.interactable = true;
        StopCoroutine(coroutine);
        // Clears the shared label that also shows unseen-message counts.
        Singleton<Company>.Instance.numberOfUnseenMessagesTextOrTimeWhenCantJoinCompany.text = string.Empty;
    }
}
