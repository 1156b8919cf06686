/*
 * Builds the company requirements panel, where the required prestige and the password can be
 * edited. ShowPanel opens the panel through PanelManager and, in its setup callback, caches the
 * controls and wires their listeners; which password controls appear depends on whether the
 * company is already password protected. Save compares the entered values with that cached state
 * and sends at most two server requests in turn: prestige first, then the password update through
 * AddOrRemovePassword, only after the first succeeds. Every request routes failures to the
 * no-internet or server-error handlers. ShowPanel must run first, since the fields used by Save
 * and OnEndEditOfPassword are assigned only in its callback.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using UnityEngine.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Represents company setter requirements.
/// </summary>
public class CompanyRequirements : Singleton<CompanyRequirements>
{
	#region private fields

	/// <summary>
	/// Prestige input field.
	/// </summary>
	private TMP_InputField requiredPrestigeInputField;

	/// <summary>
	/// Password enabled/disabled toggle.
	/// </summary>
	private Toggle passwordToggle;

	/// <summary>
	/// Password input field.
	/// </summary>
	private TMP_InputField passwordInputField;

	/// <summary>
	/// Confirm password input field.
	/// </summary>
	private TMP_InputField confirmPasswordInputField;

	/// <summary>
	/// Game objcet which will be activated if componenet data are wrong.
	/// </summary>
	private GameObject errorGameObject;

	/// <summary>
	/// Game objcet which will be activated if componenet data are correct.
	/// </summary>
	private GameObject saveGameObject;

	/// <summary>
	/// Prestige read from company details when the panel opens; Save compares the input field
	/// against it to decide whether a prestige request is needed.
	/// </summary>
	private int requiredPrestige;

	#endregion

    /// <summary>
    /// Action launched when user is not connected to the internet.
    /// </summary>
    public void OnNoInternetConnection()
    {
        // Both company panels are closed before the shared no-internet handler runs, so neither
        // stays open behind its message.
        Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyOptions);
        Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyRequirements);

        Singleton<NoInternetConnection>.Instance.OnNoInternetConnection();
    }
    /// <summary>
    /// Action launched when problem with server occurs.
    /// </summary>
    public void OnServerError()
    {
        Singleton<ProblemWithServer>.Instance.TryToShowPanel();
    }

    /// <summary>
    /// Validates if user can save changes.
    /// </summary>
    /// <returns>True if changes valid.</returns>
    private bool HavePasswordsBeenEnteredCorrectly()
	{
		// Both fields must match and be non-empty; for example "abc" and "abc" passes, while two
		// empty fields fail on the length check.
		return this.passwordInputField.text == this.confirmPasswordInputField.text && this.passwordInputField.text.Length > 0;
	}

    /// <summary>
    /// Opens the password change panel.
    /// </summary>
    private static void OpenOptionForChangePassword()
    {
        // The requirements panel is closed first so the password change panel replaces it.
        Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyRequirements);
        Singleton<CompanyPasswordChange>.Instance.ShowPanel();
    }

    /// <summary>
    /// Shows panel.
    /// </summary>
    public void ShowPanel()
	{
		Singleton<PanelManager>.Instance.ShowPanel(
			gameObject, 
			string.Empty, 
			Background.MediumOrange, 
			Panel.CompanyRequirements, 
			false, 
			null, 
			delegate(GameObject panel)
			{
				// Snapshot of the stored prestige, used by Save for change detection.
				this.requiredPrestige = Singleton<Company>.Instance.companyDetails.prestige;
				this.requiredPrestigeInputField = panel.transform.Find("Prestige InputField").GetComponent<TMP_InputField>();
				this.requiredPrestigeInputField.text = this.requiredPrestige.ToString();
				GameObject gameObject = panel.transform.Find("Password container").gameObject;
				this.passwordToggle = gameObject.transform.Find("Password Toggle").GetComponent<Toggle>();
				this.passwordToggle.isOn = Singleton<Company>.Instance.companyDetails.password_protected;
				GameObject gameObject2 = gameObject.transform.Find("Add password container").gameObject;
				Button changePasswordButton = gameObject.transform.Find("Change password").GetComponent<Button>();
				// Unprotected companies get the add-password fields and their listeners; protected
				// companies get the change-password button instead, and the add-password container
				// is hidden.
				if (!Singleton<Company>.Instance.companyDetails.password_protected)
				{
					this.passwordInputField = gameObject2.transform.Find("Password InputField").GetComponent<TMP_InputField>();
					this.confirmPasswordInputField = gameObject2.transform.Find("Confirm password InputField").GetComponent<TMP_InputField>();
					this.passwordInputField.onEndEdit.AddListener(this.OnEndEditOfPassword);
					this.confirmPasswordInputField.onEndEdit.AddListener(this.OnEndEditOfPassword);
				}
				else
				{
					changePasswordButton.gameObject.SetActive(true);
					// The button stays disabled until the current hash arrives, because the change
					// panel relies on oldPasswordHash being set.
					changePasswordButton.interactable = false;
					changePasswordButton.onClick.AddListener(new UnityAction(OpenOptionForChangePassword));
					Singleton<ApiManager>.Instance.GetCompanyPasswordHash(
						Singleton<Company>.Instance.companyDetails.company_name, 
						delegate(JObject obj)
						{
							// The JSON response is turned back into a string and deserialized into
							// PasswordHash, whose hash is handed to CompanyPasswordChange.
							PasswordHash passwordHash = JsonConvert.DeserializeObject<PasswordHash>(obj.ToString(Formatting.None));
							Singleton<CompanyPasswordChange>.Instance.oldPasswordHash = passwordHash.password_hash;
							changePasswordButton.interactable = true;
						}, 
						new UnityAction(this.OnNoInternetConnection), 
						delegate
						{
							// On a server error this panel is closed before the error panel is
							// shown.
							Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyRequirements);
							this.OnServerError();
						});
					gameObject2.SetActive(false);
				}
				this.errorGameObject = panel.transform.Find("Error").gameObject;
				// The error marker starts hidden; OnEndEditOfPassword decides later whether to
				// show it.
				this.errorGameObject.SetActive(false);
				this.saveGameObject = panel.transform.Find("Save").gameObject;
				this.saveGameObject.GetComponent<Button>().onClick.AddListener(new UnityAction(this.Save));
			}, 
			null, 
			null, 
			null, 
			null, 
			false, 
			false);
	}

	private void Save()
	{
		// An empty field counts as 0, so clearing a prestige of 50 makes needToSetPrestige true.
		int prestige = Convert.ToInt32(string.IsNullOrEmpty(this.requiredPrestigeInputField.text) ? "0" : this.requiredPrestigeInputField.text);
		bool needToSetPrestige = this.requiredPrestige != prestige;
		// The protection check must come first: HavePasswordsBeenEnteredCorrectly reads the
		// password fields, which are assigned only for unprotected companies.
		bool setPassword = !Singleton<Company>.Instance.companyDetails.password_protected && this.HavePasswordsBeenEnteredCorrectly() && this.passwordToggle.isOn;
		// Turning the toggle off on a protected company removes the password; other combinations,
		// such as the toggle on with mismatched passwords, change nothing.
		bool removePassword = Singleton<Company>.Instance.companyDetails.password_protected && !this.passwordToggle.isOn;
		bool changePassword = setPassword || removePassword;
		UnityAction closeAction = delegate
		{
			Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Hidden);
		};
		// While requests run, only the panel's background is kept and the panel itself closes;
		// closeAction later closes Panel.Hidden once the last request succeeds.
		if (needToSetPrestige || changePassword)
		{
			Singleton<PanelManager>.Instance.ShowOnlyBackgroundForPanel(base.gameObject);
			Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyRequirements);
		}
		if (needToSetPrestige)
		{
			Singleton<ApiManager>.Instance.SetCompanyPrestige(
				prestige,
				delegate
				{
					// The local prestige is updated only after the server confirms, and the
					// password request is chained here so the two calls never overlap.
					Singleton<Company>.Instance.companyDetails.prestige = prestige;
					if (!changePassword)
					{
						closeAction();
					}
					else
					{
						this.AddOrRemovePassword(closeAction, setPassword);
					}
				},
				this.OnNoInternetConnection,
				this.OnServerError);
		}
		else if (changePassword)
		{
			this.AddOrRemovePassword(closeAction, setPassword);
		}
		else
		{
			// Nothing changed, so the panel simply closes without any request.
			Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyRequirements);
		}
	}

    /// <summary>
    /// Called when password editing ended.
    /// </summary>
    /// <param name="v">Value.</param>
    private void OnEndEditOfPassword(string v)
	{
		bool passwordsMatch = this.passwordInputField.text == this.confirmPasswordInputField.text;
		bool isValuesCorrect = this.passwordInputField.text.Length > 0 && this.confirmPasswordInputField.text.Length > 0;
		// Matching non-empty passwords switch the toggle on automatically, so Save sets the
		// password without a separate click.
		if (!this.passwordToggle.isOn && this.HavePasswordsBeenEnteredCorrectly())
		{
			this.passwordToggle.isOn = true;
		}
		// The error shows only when both fields are filled but differ; "abc" with an empty
		// confirmation shows nothing, while "abc" with "abd" shows it and hides Save.
		this.errorGameObject.SetActive(isValuesCorrect && !passwordsMatch);
		this.saveGameObject.SetActive(!this.errorGameObject.activeInHierarchy);
	}

    /// <summary>
    /// Adds or removes password.
    /// </summary>
    /// <param name="action">Action to run after successful procedure.</param>
    /// <param name="setPassword">If set to <c>true</c> sets password or <c>false</c> removes password.</param>
    private void AddOrRemovePassword(UnityAction action, bool setPassword)
    {
        Singleton<ApiManager>.Instance.SetCompanyPasswordHash(
            setPassword ? Singleton<Company>.Instance.GenerateSHA512Hash(this.passwordInputField.text) : string.Empty,
            delegate
            {
                // The callback runs before the flag update, and the protection flag changes only
                // on success.
                action();
                Singleton<Company>.Instance.companyDetails.password_protected = setPassword;
            },
            this.OnNoInternetConnection,
            this.OnServerError);
    }
}
