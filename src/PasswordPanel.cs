/*
 * Shows a password prompt checked against a given hash; on Join, the typed text is hashed through
 * Company and compared, then the panel closes and joining starts with that hash, or the title
 * turns into a red error.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PasswordPanel : Singleton<PasswordPanel>
{
    private TextMeshProUGUI title;
    private InputField password;
    /// <summary>
    /// Set by ShowPanel before the panel opens, and read by every later Join click.
    /// </summary>
    private string verificationHash;

    private void InformationInPanel(GameObject info)
    {

        title = info.transform.Find("Enter the company password").GetComponent<TextMeshProUGUI>();
        password = info.transform.Find("InputField").GetComponent<InputField>();

        Button joinButton = info.transform.Find("Join").GetComponent<Button>();
        joinButton.onClick.AddListener(() =>
        {
            string currentHash = Singleton<Company>.Instance.GenerateSHA512Hash(password.text);
            if (PasswordIsCorrect(currentHash))
            {
                // Closes the panel before joining and passes the matched hash, not the typed text.
                Singleton<PanelManager>.Instance.TryToClosePanel(global::Panel.PasswordPanel);
                Singleton<JoiningCompany>.Instance.Join(currentHash);
            }
            else
            {
                title.text = I2.Loc.LocalizationManager.GetTextTranslation("Podano nieprawidłowe hasło.");
                title.color = Color.red;
            }
        });
    }

    private bool PasswordIsCorrect(string hash)
    {
        return hash == verificationHash;
    }

    private void bel(GameObject insurancePanel)
    {
        InformationInPanel(insurancePanel);
    }

    public void ShowPanel(string hash)
    {
        verificationHash = hash;
        // bel is the setup callback that wires the Join handler.
        Singleton<PanelManager>.Instance.ShowPanel(gameObject, string.Empty, Background.SmallRectangular, global::Panel.PasswordPanel, false, null, bel, null, null, null, null, false, false);
    }
}
