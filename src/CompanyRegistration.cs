/*
 * Shows a paid dialog where the player names a new company, checks the name locally, then sends it
 * to the server. ShowPanel hands InsformationInPanel to the panel manager as a setup callback,
 * which caches the panel's label, input field and button and wires the button to
 * TryToRegisterCompany, so ShowPanel must run first. A valid name locks the controls and calls the
 * API with success, no-connection and rejection callbacks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using I2.Loc;

public class CompanyRegistration : Singleton<CompanyRegistration>
{
    InputField inputField;
    Button registerButton;
    TextMeshProUGUI information;
    /// <summary>
    /// Shown on the panel and given to the pay button, but subtracted only inside the success
    /// callback.
    /// </summary>
    int crystalsPrice = 20;

    public void ShowPanel()
    {
        Singleton<PanelManager>.Instance.ShowPanel(gameObject, "Uwaga!", Background.MediumOrange, Panel.CompanyRegistration, false, null, InsformationInPanel, null, null, null, null, false, false);
    }

    void InsformationInPanel(GameObject panel)
    {
        information = panel.transform.Find("Enter the company name").GetComponent<TextMeshProUGUI>();
        panel.transform.Find("Price").GetComponent<TextMeshProUGUI>().text = crystalsPrice + " " + Sprites.crystalsSprite;
        inputField = panel.transform.Find("InputField").GetComponent<InputField>();
        // Upper bound on name length; TryToRegisterCompany enforces the lower bound of 3.
        inputField.characterLimit = 16;
        registerButton = panel.transform.Find("Create").GetComponent<Button>();
        registerButton.onClick.AddListener(TryToRegisterCompany);
        PayButton payButton = registerButton.gameObject.AddComponent<PayButton>();
        payButton.SetTypeAndPrice(PayButtonType.Crystals, crystalsPrice);
    }

    void TryToRegisterCompany()
    {
        // Length is tested before characters, so "a!" reports the length error, not the character
        // one.
        if (inputField.text.Length < 3)
        {
            ShowError(LocalizationManager.GetTextTranslation("Nazwa spółki powinna składać się przynajmniej z 3 znaków."));
        }
        else if (!RegexConstantsAndFunction.NameIsCorrect(inputField.text))
        {
            ShowError(LocalizationManager.GetTextTranslation("Nazwa spółki może zawierać tylko litery i cyfry."));
        }
        else
        {
            // Locking both controls prevents a second request while this one is pending;
            // OnRegistrationFailed unlocks them.
            registerButton.interactable = false;
            inputField.interactable = false;
            Singleton<ApiManager>.Instance.RegisterCompany(inputField.text, () =>
            {
                Singleton<Company>.Instance.OnCreatedOrJoinedCompany(inputField.text, "Prezes");
                Player.SubtractCrystals(crystalsPrice);
                Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyRegistration);
                Singleton<PanelManager>.Instance.TryToClosePanel(Panel.ListOfCompanies);
                Singleton<Congratulations>.Instance.ShowPanel(CongratulationsType.CompanyWasEstablished, () => Singleton<Company>.Instance.ShowPanel());
            }, () =>
            {
                // Without a connection both panels close instead of unlocking the controls.
                Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyRegistration);
                Singleton<PanelManager>.Instance.TryToClosePanel(Panel.ListOfCompanies);
                Singleton<NoInternetConnection>.Instance.OnNoInternetConnection();
            },
            OnRegistrationFailed);
        }
    }

    void OnRegistrationFailed(string message)
    {
        registerButton.interactable = true;
        inputField.interactable = true;
        // A server message containing this text is treated as a duplicate name; any other message
        // opens the server-problem panel.
        if (message.Contains("already exists"))
        {
            ShowError(LocalizationManager.GetTextTranslation("Taka nazwa spółki już istnieje."));
        }
        else
        {
            Singleton<ProblemWithServer>.Instance.TryToShowPanel();
        }
    }

    void ShowError(string error)
    {
        information.text = error;
        information.color = Color.red;
    } 
}
