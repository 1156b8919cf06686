/*
 * Builds the company options tab through the shared panel manager, and handles teardown when the
 * player's membership ends. ShowTab passes two callbacks. The first receives the panel's root
 * object, finds each action button under its buttons container, hooks it to the matching
 * singleton's ShowPanel and enables it by the player's rank. The second closes the options panel
 * and calls ShowTab again to rebuild it. OnCompanyWasDissolvedOrLeftCompany closes the same panel
 * before handing control to the company's leaving logic.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompanyOptions : Singleton<CompanyOptions>
{
    public void ShowTab()
    {
        Singleton<PanelManager>.Instance.ShowPanel(
            base.gameObject,
            "Spółka",
            Background.Dark,
            Panel.CompanyOptions,
            false,
            null,
            delegate (GameObject parent)
            {
                // Marks options as the company's selected tab before any buttons are looked up or
                // wired.
                Singleton<Company>.Instance.selectedTab =
                    CompanyTabs.Options;
                // Both rank flags are read once and reused below: president-only buttons check
                // just the first, while the description and kick buttons also accept the
                // right-hand man.
                bool playerCanModifyPermissions =
                    Singleton<Company>.Instance.player.IsPresident();
                bool playerCanNavigateThroughCompany =
                    Singleton<Company>.Instance.player.IsRightHandMan();

                GameObject rightPanel = parent.transform.Find("Buttons container").gameObject;

                Button dissolveCompany =
                    rightPanel.transform.Find("Dissolve the company").gameObject.GetComponent<Button>();
                // Listeners
                dissolveCompany.onClick.AddListener(
                    Singleton<DissolveCompany>.Instance.ShowPanel
                );
                // Player's permission checking
                dissolveCompany.interactable =
                    playerCanModifyPermissions;

                // Company description
                Button companyDescription =
                    rightPanel.transform.Find("Set a description").gameObject.GetComponent<Button>();
                // Listeners
                companyDescription.onClick.AddListener(
                    Singleton<CompanyDescription>.Instance.ShowPanel
                );
                // A right-hand man who is not president can still edit the description.
                companyDescription.interactable =
                    playerCanModifyPermissions ||
                    playerCanNavigateThroughCompany;

                // No interactable value is set here, so this button's state is left untouched
                // whatever the player's rank.
                rightPanel.transform.Find("Leave the company").GetComponent<Button>().onClick.AddListener(
                    Singleton<LeaveCompany>.Instance.ShowPanel
                );

                // SetPlayerRank
                Button setRankForPlayer
                    = rightPanel.transform.Find("Set player's rank").gameObject.GetComponent<Button>();
                setRankForPlayer.onClick.AddListener(
                    Singleton<PlayersRank>.Instance.ShowPanel
                );
                setRankForPlayer.interactable =
                    playerCanModifyPermissions;

                Button setRequirements
                    = rightPanel.transform.Find("Set requirements").gameObject.GetComponent<Button>();
                setRequirements.onClick.AddListener(
                    Singleton<CompanyRequirements>.Instance.ShowPanel
                );
                setRequirements.interactable =
                    playerCanModifyPermissions;

                Button kickPlayer
                    = rightPanel.transform.Find("Kick a player").gameObject.GetComponent<Button>();
                kickPlayer.onClick.AddListener(
                    Singleton<KickPlayerOutOfCompany>.Instance.ShowPanel
                );
                kickPlayer.interactable =
                    playerCanModifyPermissions ||
                    playerCanNavigateThroughCompany;

                // Cleared last, after every button above has been found and wired.
                Singleton<Company>.Instance.tabIsLoadingInformation =
                    false;
            },
            delegate (GameObject parent)
            {
                // Closing first and then calling ShowTab rebuilds the tab from scratch, so the
                // permission checks are evaluated again.
                Singleton<PanelManager>.Instance.TryToClosePanel(
                    Panel.CompanyOptions
                );
                ShowTab();
            },
            null, null, null, false, false
        );
    }

    public void OnCompanyWasDissolvedOrLeftCompany()
    {
        // The options panel is closed before OnLeavingCompany runs, so the tab is gone before the
        // company's leaving logic starts.
        Singleton<PanelManager>.Instance.TryToClosePanel(
            Panel.CompanyOptions
        );
        Singleton<Company>.Instance.OnLeavingCompany();
    }
}
