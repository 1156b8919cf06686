/*
 * Runs a panel where the local player picks another company member and a new rank for them, then
 * saves it through the API. Each time the panel is shown, the setup callback fills both dropdowns,
 * hooks up the buttons and selects the first entries. The two selection handlers fill nickOfPlayer
 * and memberRankToSave and enable Save once both are chosen. Save goes straight to SaveRank,
 * except for MemberRank.Prezes, which first asks for confirmation on a second tab. SaveRank closes
 * the panel, then updates local state only in the API success callback.
 */
using System.Linq;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayersRank : Singleton<PlayersRank>
{
    /// <summary>
    /// The two tabs are toggled with SetActive: the first holds the selection controls and the
    /// second holds the yes/no confirmation for MemberRank.Prezes.
    /// </summary>
    private GameObject firstTabGameObject;
    private GameObject secondTabGameObject;
    private TextMeshProUGUI playerCurrentRankText;
    private Button saveRankButton;
    private TextMeshProUGUI availableOptionsText;
    /// <summary>
    /// Save becomes interactable only after both flags are set, in either order.
    /// </summary>
    private bool isPlayerSelected, isRankSelected;
    private string nickOfPlayer;
    /// <summary>
    /// Sent to the API as its enum name through ToString.
    /// </summary>
    private MemberRank memberRankToSave;

    public void ShowPanel()
    {
        PanelManager.Instance.ShowPanel(gameObject, string.Empty, Background.MediumOrange, Panel.PlayersRank, false, null,
            mainGameObject =>
            {
                // Reset on every show. The dropdowns fire only on a change, so the player and rank
                // shown first are picked at the end of this setup.
                isPlayerSelected = false;
                isRankSelected = false;
                
                firstTabGameObject = mainGameObject.transform.Find("Select player and rank").gameObject;
                secondTabGameObject = mainGameObject.transform.Find("Select new president question").gameObject;
                
                var playerDropDown = firstTabGameObject.transform.Find("Player").GetComponent<Dropdown>();
                foreach (var member in CompanyMembers.Instance.companyMembers.company_members)
                {
                    // The local player's own nick is left out, so the list holds only the other
                    // members.
                    if (member.nick != Player.Instance.nick) 
                        playerDropDown.options.Add(new Dropdown.OptionData(member.nick));
                }
                // The index argument is ignored; the text comes from the dropdown's current value.
                playerDropDown.onValueChanged.AddListener(index => OnPlayerWasSelected(playerDropDown.options[playerDropDown.value].text));
                
                playerCurrentRankText = firstTabGameObject.transform.Find("Current rank").GetComponent<TextMeshProUGUI>();
                playerCurrentRankText.text = string.Empty;
                
                var rankDropDown = firstTabGameObject.transform.Find("Rank").GetComponent<Dropdown>();
                rankDropDown.options.Add(new Dropdown.OptionData(LocalizationManager.GetTextTranslation("Prezes").ToUpper()));
                rankDropDown.options.Add(new Dropdown.OptionData(LocalizationManager.GetTextTranslation("Prawa ręka").ToUpper()));
                rankDropDown.options.Add(new Dropdown.OptionData(LocalizationManager.GetTextTranslation("Gracz").ToUpper()));
                rankDropDown.onValueChanged.AddListener(index => OnRankWasSelected(rankDropDown.options[rankDropDown.value].text));
                
                availableOptionsText = firstTabGameObject.transform.Find("Available options").GetComponent<TextMeshProUGUI>();
                
                var cancelButton = firstTabGameObject.transform.Find("Cancel").GetComponent<Button>();
                saveRankButton = firstTabGameObject.transform.Find("Save").GetComponent<Button>();
                cancelButton.onClick.AddListener(() => PanelManager.Instance.TryToClosePanel(Panel.PlayersRank));
                saveRankButton.onClick.AddListener(TryToSaveRank);
                
                var yesButton = secondTabGameObject.transform.Find("Yes").GetComponent<Button>(); 
                var noButton = secondTabGameObject.transform.Find("No").GetComponent<Button>(); 
                yesButton.onClick.AddListener(SaveRank);
                noButton.onClick.AddListener(() => 
                {
                    firstTabGameObject.SetActive(true);
                    secondTabGameObject.SetActive(false);
                });
                // If the local player is the only member, the list is empty, so no player is
                // selected and Save is not enabled by the handlers.
                if (playerDropDown.options.Count > 0)
                    OnPlayerWasSelected(playerDropDown.options[playerDropDown.value].text);
                // No guard is needed here because the rank list always holds the three options
                // added above.
                OnRankWasSelected(rankDropDown.options[rankDropDown.value].text);
            });
    }
    private void OnPlayerWasSelected (string value)
    {
        isPlayerSelected = true;
        
        if (isRankSelected)
            saveRankButton.interactable = true;
        
        nickOfPlayer = value;
        // First throws if no member has this nick. The options come from the same member list, so
        // each option matches while that list is unchanged.
        playerCurrentRankText.text = LocalizationManager.GetTextTranslation("Aktualna ranga:") + " " + 
                                     LocalizationManager.GetTextTranslation(CompanyMembers.Instance.companyMembers.company_members.First(member => member.nick == value).GetRank());
    }
    private void OnRankWasSelected(string value)
    {
        isRankSelected = true;
        
        if (isPlayerSelected)
            saveRankButton.interactable = true;

        // The text is rebuilt from scratch on each call, and the align tag opened here is closed
        // after the branch.
        availableOptionsText.text = "<size=30><b>" + LocalizationManager.GetTextTranslation("Dostępne opcje:") + "</b></size>\n<align=\"left\"> ";
        
        // This matching works only because the comparison uses the same translate-then-ToUpper
        // text that built the options. Any unmatched text falls through to MemberRank.Zwykla.
        if (value == LocalizationManager.GetTextTranslation("Prezes").ToUpper())
        {
            memberRankToSave = MemberRank.Prezes;
            // The pieces are joined into one string first and then translated as a single key.
            availableOptionsText.text += " " + LocalizationManager.GetTextTranslation("- rozwiąż spółkę " +
                                                                                " - rozdaj punkty ulepszeń" +
                                                                                " - ustaw opis" +
                                                                                " - ustaw rangę gracza" +
                                                                                " - ustaw wymagania" +
                                                                                " - wyrzuć gracza");
        }
        else if (value == LocalizationManager.GetTextTranslation("Prawa ręka").ToUpper())
        {
            memberRankToSave = MemberRank.ZastepcaPrezesa;
            availableOptionsText.text += LocalizationManager.GetTextTranslation("- rozdaj punkty ulepszeń" +
                                                                                " - ustaw opis" +
                                                                                " - wyrzuć gracza(z rangą ZWYKŁA)");
        }
        else
        {
            memberRankToSave = MemberRank.Zwykla;
            availableOptionsText.text += LocalizationManager.GetTextTranslation("- brak");
        }

        availableOptionsText.text += "</align>";
    }
    private void TryToSaveRank()
    {
        // Only MemberRank.Prezes goes through the confirmation tab, where Yes calls SaveRank and
        // No returns to the first tab.
        if (memberRankToSave == MemberRank.Prezes)
        { // Open confirmation question
            firstTabGameObject.SetActive(false);
            secondTabGameObject.SetActive(true);
        }
        else
            SaveRank();
    }
    private void SaveRank()
    {
        // The panel is closed before the request starts, so it is already gone when any of the
        // three callbacks runs.
        PanelManager.Instance.ShowOnlyBackgroundForPanel(gameObject);
        PanelManager.Instance.TryToClosePanel(Panel.PlayersRank);
        ApiManager.Instance.SavePlayersCompanyAndRank(nickOfPlayer, Player.Instance.company, memberRankToSave.ToString(), delegate
        {
            PanelManager.Instance.TryToClosePanel(Panel.Hidden);
            // Giving another member MemberRank.Prezes also demotes the local player to
            // MemberRank.ZastepcaPrezesa, and the company options panel is refreshed to match.
            if (memberRankToSave == MemberRank.Prezes)
            {
                Company.Instance.player.rank = MemberRank.ZastepcaPrezesa.ToString();
                PanelManager.Instance.TryToRefreshPanel(Panel.CompanyOptions);
            }
            // The local member list is updated only after the server accepts the change.
            CompanyMembers.Instance.UpdateCompanyMembers(nickOfPlayer, memberRankToSave);
        }, delegate
        {
            // This second callback handles a lost connection, while the third,
            // OnSavingPlayerRankFails, handles a server failure.
            PanelManager.Instance.TryToClosePanel(Panel.CompanyOptions);
            NoInternetConnection.Instance.OnNoInternetConnection();
        }, OnSavingPlayerRankFails);
    }
    /// <summary>
    /// Static because it uses no instance state; it is passed to the API call as a method group.
    /// </summary>
    private static void OnSavingPlayerRankFails()
    {
        ProblemWithServer.Instance.TryToShowPanel();
    }
}
