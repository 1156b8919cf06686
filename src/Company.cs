/*
 * Drives the player's company screens: it decides whether to open the company view or the list of
 * companies, handles joining, leaving, being kicked out and dissolution, and builds the tab bar on
 * the shared company background. The company name in Player.Instance.company is the state
 * everything checks; an empty or null name means the player has no company. Each company tab panel
 * that PanelManager creates fires OnPanelWasCreated, which refreshes the background and wires the
 * tab buttons. Leaving clears the name, the saved keys and the per-tab data so the next company
 * starts fresh.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using System.IO;
using TMPro;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Text;
using System.Security.Cryptography;
using I2.Loc;

public class Company : Singleton<Company> {
    public TextMeshProUGUI numberOfUnseenMessagesTextOrTimeWhenCantJoinCompany;
    /// <summary>
    /// Compared by name with the tab button objects in UpdateTabButtons, so each button must be
    /// named exactly like its CompanyTabs value.
    /// </summary>
    [HideInInspector] public CompanyTabs selectedTab;
    [HideInInspector] public CompanyDetails companyDetails = new CompanyDetails();
    /// <summary>
    /// Set true by any tab button click, and clicks are ignored while it is true; nothing in this
    /// class sets it back to false.
    /// </summary>
    [HideInInspector] public bool tabIsLoadingInformation;
    [HideInInspector] public const string president = "Prezes";
    [HideInInspector] public const string company = "Spółka";
    [HideInInspector] public Member player;
    private Sprite tabButtonEnabledSprite;
    private Sprite tabButtonDisabledSprite;

    private void ShowCompanyPanel() {
        PanelManager.Instance.ShowOnlyBackgroundForPanel(gameObject);
        // The server reply is turned into a string and parsed again by JsonUtility into
        // CompanyDetails; the members tab is shown only once the details arrive.
        ApiManager.Instance.GetCompanyDetails(Player.Instance.company, (companyDetails) => {
            this.companyDetails = JsonUtility.FromJson<CompanyDetails>(companyDetails.ToString());
            CompanyMembers.Instance.ShowTab(true);
        }, () => NoInternetConnection.Instance.OnNoInternetConnection(), () => ProblemWithServer.Instance.TryToShowPanel());
    }

    public void OnJoinedCompany(string companyName, string passwordHash, bool isPresident) {
        PanelManager.Instance.ShowOnlyBackgroundForPanel(gameObject);
        // The second argument of OnCreatedOrJoinedCompany is the role: a president gets the
        // "Prezes" constant, anyone else "Zwykla". ShowPanel runs only after it has set the
        // company name, so PlayerIsInCompany is true and the company screen opens instead of the
        // list.
        ApiManager.Instance.JoinCompany(companyName, passwordHash, () => { OnCreatedOrJoinedCompany(companyName, isPresident == false ? "Zwykla" : president); ShowPanel(); }, () => NoInternetConnection.Instance.OnNoInternetConnection(),
            () => ProblemWithServer.Instance.TryToShowPanel());
        // Started right away, not inside the join callback, so it runs before the join request has
        // finished.
        StartCoroutine(CompanyChat.Instance.UpdateNumberOfMessages());
    }

    public void OnRejoiningCompany(string companyName, string companyID) {
        // If the server reports a problem, the player is treated as having left the company, not
        // shown the server problem panel.
        ApiManager.Instance.JoinCompany(companyName, companyID, null, () => NoInternetConnection.Instance.OnNoInternetConnection(), () => OnLeavingCompany());
    }

    public void OnCreatedOrJoinedCompany(string companyName, string rank) {
        Player.Instance.company = companyName;
        SaveGame.SaveString("company", companyName, false);
        // Replaces the local member record, so the rank passed in becomes the player's rank for
        // this session.
        player = new Member() { nick = Player.Instance.nick, rank = rank };
        Achievements.Instance.AddAmountToAchievement(1, AchievementType.JoinCompany);
    }

    /// <summary>
    /// Closes the panel of the tab that is selected now; a tab button calls it before opening its
    /// own tab, so only one company tab panel stays open.
    /// </summary>
    private void HideTab() {
        if (selectedTab == CompanyTabs.Members) {
            PanelManager.Instance.TryToClosePanel(Panel.CompanyMembers);
        } else if (selectedTab == CompanyTabs.Chat) {
            PanelManager.Instance.TryToClosePanel(Panel.CompanyChat);
        } else if (selectedTab == CompanyTabs.Tasks) {
            PanelManager.Instance.TryToClosePanel(Panel.CompanyTasks);
        } else if (selectedTab == CompanyTabs.Upgrades) {
            PanelManager.Instance.TryToClosePanel(Panel.CompanyUpgrades);
        } else if (selectedTab == CompanyTabs.Options) {
            PanelManager.Instance.TryToClosePanel(Panel.CompanyOptions);
        }
    }

    public void UpdatePanelBackground() {
        var panel = PanelManager.Instance.GetCompanyPanelBackground();
        panel.transform.Find("Fans").GetComponent<TextMeshProUGUI>().text = Sprites.fansSprite + " " + DisplayedAmount.GetDisplayedAmount(companyDetails.fans_count);
        var tabs = panel.transform.Find("Tabs").gameObject;
        // The two sprites are read from the Members and Chat buttons before UpdateTabButtons
        // changes them, so they hold whatever those buttons show when the background is first set
        // up.
        tabButtonEnabledSprite = tabs.transform.Find("Members").GetComponent<Image>().sprite;
        tabButtonDisabledSprite = tabs.transform.Find("Chat").GetComponent<Image>().sprite;
        UpdateTabButtons(tabs);

        tabs.transform.Find("Members").GetComponent<Button>().onClick.AddListener(delegate {
            if (tabIsLoadingInformation == false) {
                tabIsLoadingInformation = true;
                HideTab();
                CompanyMembers.Instance.ShowTab(false);
            }
        });
        tabs.transform.Find("Chat").GetComponent<Button>().onClick.AddListener(delegate {
            if (tabIsLoadingInformation == false) {
                tabIsLoadingInformation = true;
                HideTab();
                CompanyChat.Instance.ShowTab();
            }
        });
        CompanyChat.Instance.companyTabTitleText = tabs.transform.Find("Chat/Text").GetComponent<TextMeshProUGUI>();
        tabs.transform.Find("Tasks").GetComponent<Button>().onClick.AddListener(delegate {
            if (tabIsLoadingInformation == false) {
                tabIsLoadingInformation = true;
                HideTab();
                CompanyTasks.Instance.ShowTab();
            }
        });
        tabs.transform.Find("Upgrades").GetComponent<Button>().onClick.AddListener(delegate {
            if (tabIsLoadingInformation == false) {
                tabIsLoadingInformation = true;
                HideTab();
                CompanyUpgradesTab.Instance.ShowTab(null);
            }
        });
        tabs.transform.Find("Options").GetComponent<Button>().onClick.AddListener(delegate {
            if (tabIsLoadingInformation == false) {
                tabIsLoadingInformation = true;
                HideTab();
                CompanyOptions.Instance.ShowTab();
            }
        });

        panel.transform.Find("Company name").GetComponent<Text>().text = Player.Instance.company;

        StartCoroutine(CompanyChat.Instance.UpdateNumberOfMessages());
    }

    /// <summary>
    /// Every child of the tab bar is treated as a tab button. The one whose name matches
    /// selectedTab becomes non-interactable, gets the enabled sprite and navy text, and has its top
    /// edge raised by 7.5 units. All others stay clickable, orange, and at offset 0. For example,
    /// with Chat selected, only the "Chat" child is raised.
    /// </summary>
    private void UpdateTabButtons(GameObject tabButtonsGameObject) {
        var cut = 7.5f;

        foreach (Transform t in tabButtonsGameObject.transform) {
            var isThisTabActive = t.gameObject.name == selectedTab.ToString();
            t.GetComponent<Button>().interactable = !isThisTabActive;
            t.GetComponent<Image>().sprite = (isThisTabActive) ? tabButtonEnabledSprite : tabButtonDisabledSprite;
            // A child's label may be a legacy Text or a TextMeshProUGUI; when no Text is found,
            // the TextMeshProUGUI branch is used.
            if (t.transform.Find("Text").GetComponent<Text>() != null) {
                t.transform.Find("Text").GetComponent<Text>().color = (isThisTabActive) ? SharedData.NAVY_BLUE : SharedData.ORANGE;
            } else {
                t.transform.Find("Text").GetComponent<TextMeshProUGUI>().color = (isThisTabActive) ? SharedData.NAVY_BLUE : SharedData.ORANGE;
            }

            t.GetComponent<RectTransform>().offsetMax = new Vector2(0, (isThisTabActive) ? cut : 0);
        }
    }
    public void ShowPanel() {
        // A non-empty company name opens the company view; otherwise the list of companies is
        // shown.
        if (PlayerIsInCompany()) {
            ShowCompanyPanel();
        } else {
            ListOfCompanies.Instance.ShowPanel(false, null);
        }
    }

    public void OnLeavingCompany() {
        Player.Instance.company = string.Empty;
        SaveGame.SaveString("company", string.Empty, false);
        SaveGame.Instance.Remove("companyMembers");
        SaveGame.Instance.Remove("companyChat");
        SaveGame.Instance.Remove("takingOverCompany");
        // Fresh data objects replace the old ones so nothing from the previous company carries
        // over.
        CompanyMembers.Instance.data = new CompanyMembersData();
        CompanyChat.Instance.data = new CompanyChatData();
        TakingOverCompany.Instance.data = new TakingOverCompanyData();
        CompanyUpgrades.Instance.ResetLevelsOfUpgrades();
    }

    public void CompanyWasDissolvedNotByMe() {
        // The message is built before OnLeavingCompany runs, while the company name is still set
        // and can fill the /1/ placeholder.
        Mailbox.Instance.AddMessage(LocalizationManager.GetTextTranslation("Spółka /1/ została rozwiązana.").Replace("/1/", Player.Instance.company));
        // Kept in a local so the callback passed to ShowPanel still has the name after
        // OnLeavingCompany clears it.
        var dissolvedCompanyName = Player.Instance.company;
        ListOfCompanies.Instance.ShowPanel(false, () => LeavingCompanyPanel.Instance.ShowPanel(LeavingCompanyInformation.CompanyWasDissolved, dissolvedCompanyName));
        OnLeavingCompany();
    }

    private void CheckIfCompanyWasDissolved() {
        ApiManager.Instance.GetCompanyMembers((members) => {
            var membersClass = JsonUtility.FromJson<Members>(members.ToString());
            // An empty member list is read as a dissolved company. Errors are passed as null, so a
            // failed request does nothing.
            if (membersClass.company_members.Length == 0) {
                CompanyWasDissolvedNotByMe();
            }
        }, null, null);
    }

    public void OnBeingKickedOutFromCompany() {
        Mailbox.Instance.AddMessage(LocalizationManager.GetTextTranslation("Zostałeś wyrzucony ze spółki."));
        // The leaving panel is shown through the list's callback, after the list of companies
        // opens.
        ListOfCompanies.Instance.ShowPanel(false, () => LeavingCompanyPanel.Instance.ShowPanel(LeavingCompanyInformation.KickedOutFromCompany, string.Empty));
        OnLeavingCompany();
    }

    public bool PlayerIsInCompany() {
        var check = string.IsNullOrEmpty(Player.Instance.company) == false;
        return check;
    }

    private void Start() {
        if (PlayerIsInCompany()) {
            // The dissolution check runs once, at start-up, and only for a player who already has
            // a company.
            CheckIfCompanyWasDissolved();
        }
        PanelManager.Instance.OnPanelWasCreated += OnPanelWasCreated;
    }

    private void OnPanelWasCreated(Panel panel) {
        // Only the five company tab panels trigger a refresh of the background and its tab
        // buttons.
        if (GetCompanyPanels().Contains(panel)) {
            UpdatePanelBackground();
        }
    }

    public List<Panel> GetCompanyPanels() {
        return new List<Panel>() { Panel.CompanyMembers, Panel.CompanyChat, Panel.CompanyTasks, Panel.CompanyUpgrades, Panel.CompanyOptions };
    }

    public bool IsPanelVisible() {
        var companyPanels = GetCompanyPanels();
        return companyPanels.Any(x => PanelManager.Instance.IsPanelVisible(x));
    }

    /// <summary>
    /// Hashes the UTF-8 bytes of the input with SHA-512 and returns the 64-byte digest as a
    /// 128-character hex string.
    /// </summary>
    public string GenerateSHA512Hash(string input) {
        SHA512 sha512 = System.Security.Cryptography.SHA512.Create();
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(input);
        byte[] hash = sha512.ComputeHash(bytes);
        return GetStringBasedOnHash(hash);
    }

    private string GetStringBasedOnHash(byte[] hash) {
        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < hash.Length; i++) {
            // "X2" writes each byte as two uppercase hex digits, so a byte of 10 becomes "0A" and
            // 255 becomes "FF".
            builder.Append(hash[i].ToString("X2"));
        }
        return builder.ToString();
    }
}
