/*
 * Shows a panel for removing another member from the player's company through the API. ShowPanel
 * has PanelManager open it and then calls ShowInfo, which fills a dropdown with the nicks that may
 * be removed and wires the kick button. The chosen nick is held in nickNamePlayerToKick, which the
 * kick handler sends to the server and the success callback hands to CompanyMembers.
 */
using UnityEngine;
using UnityEngine.UI;

public class KickPlayerOutOfCompany : Singleton<KickPlayerOutOfCompany>
{
    [SerializeField] private Button buttonDelete;
    private string nickNamePlayerToKick;

    public void ShowPanel() { Singleton<PanelManager>.Instance.ShowPanel(gameObject, "", Background.MediumOrange, Panel.KickPlayerOutOfCompany, false, null, ShowInfo); }

    void ShowInfo(GameObject panel)
    {
        Dropdown dropdownNick = panel.transform.Find("Player").GetComponent<Dropdown>();
        foreach (Member member in Singleton<CompanyMembers>.Instance.companyMembers.company_members)
        {
            // The player never lists themselves, and a right-hand man also cannot see presidents
            // or other right-hand men, so with members A (president), B (right-hand man) and C,
            // player B sees only C.
            if (member.nick != Singleton<Player>.Instance.nick)
                if (!Singleton<Company>.Instance.player.IsRightHandMan() || (!member.IsPresident() && !member.IsRightHandMan()))
                    dropdownNick.options.Add(new Dropdown.OptionData() { text = member.nick });
        }
        // The dropdown only fires on a change, so the initially shown nick is chosen here once the
        // button is known; with no listed nick the button is left for the panel to start disabled.
        dropdownNick.onValueChanged.AddListener(delegate { OnPlayerToKickWasSelected(dropdownNick.options[dropdownNick.value].text); });

        buttonDelete = panel.transform.Find("Kick").GetComponent<Button>();
        buttonDelete.onClick.AddListener(KickingPlayerOutOfCompany);
        if (dropdownNick.options.Count > 0)
            OnPlayerToKickWasSelected(dropdownNick.options[dropdownNick.value].text);
    }

    void KickingPlayerOutOfCompany()
    {
        Singleton<PanelManager>.Instance.ShowOnlyBackgroundForPanel(gameObject);
        Singleton<PanelManager>.Instance.TryToClosePanel(Panel.KickPlayerOutOfCompany);
        // Callbacks are given in the order success, connection error and server problem, and all
        // use the nick stored at selection time.
        Singleton<ApiManager>.Instance.KickPlayerOutOfCompany(nickNamePlayerToKick, () => ApiCompanyMemberKickedOut(), ApiInternetConnectionErrorDuringKickingCompanyMember, ApiServerProblemDuringKickingOutCompanyMember);
    }

    void ApiCompanyMemberKickedOut() {
        Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Hidden);
        // The same stored nick that was sent is passed on, so the local member list drops the
        // member the server removed.
        Singleton<CompanyMembers>.Instance.OnPlayerWasKickedOut(nickNamePlayerToKick);
    }

    static void ApiServerProblemDuringKickingOutCompanyMember() { Singleton<ProblemWithServer>.Instance.TryToShowPanel(); }

    static void ApiInternetConnectionErrorDuringKickingCompanyMember()
    {
        // A connection failure closes the company options panel before the no-internet notice is
        // raised.
        Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyOptions);
        Singleton<NoInternetConnection>.Instance.OnNoInternetConnection();
    }

    private void OnPlayerToKickWasSelected(string nick)
    {
        buttonDelete.interactable = true;
        nickNamePlayerToKick = nick;
    }
}
