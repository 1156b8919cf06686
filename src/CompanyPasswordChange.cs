/*
 * Lets the company's password be changed through a panel. ShowPanel builds the panel and wires its
 * Save button. Save checks the typed old password against oldPasswordHash before sending the new
 * hash to the server. oldPasswordHash has to be set from outside before the panel is used. It is
 * replaced with the new hash only once the server call succeeds.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CompanyPasswordChange : Singleton<CompanyPasswordChange>
{
	[HideInInspector]
	public string oldPasswordHash;

	private TMP_InputField oldPasswordInputField;
	private TMP_InputField passwordInputField;
	private TMP_InputField confirmPasswordInputField;
	private GameObject errorGameObject;

	public void ShowPanel()
	{
		Singleton<PanelManager>.Instance.ShowPanel(gameObject, string.Empty, Background.MediumOrange, Panel.CompanyPasswordChange, false, null, delegate(GameObject panel)
		{
			oldPasswordInputField = panel.transform.Find("Old password InputField").GetComponent<TMP_InputField>();
			passwordInputField = panel.transform.Find("Password InputField").GetComponent<TMP_InputField>();
			confirmPasswordInputField = panel.transform.Find("Confirm password InputField").GetComponent<TMP_InputField>();
			errorGameObject = panel.transform.Find("Error").gameObject;
			errorGameObject.SetActive(false);
			panel.transform.Find("Save").GetComponent<Button>().onClick.AddListener(Save);
		}, null, null, null, null, false, false);
	}

	private void Save()
	{
		// The save is refused, and the error shown, when the old password's hash does not match,
		// the new password is empty, or the two new entries differ.
		if (Singleton<Company>.Instance.GenerateSHA512Hash(oldPasswordInputField.text) != oldPasswordHash || passwordInputField.text.Length == 0 || passwordInputField.text != confirmPasswordInputField.text)
		{
			errorGameObject.SetActive(true);
			return;
		}
		string passwordHash = Singleton<Company>.Instance.GenerateSHA512Hash(passwordInputField.text);
		// The panel closes behind a bare dark background. The success and no-connection callbacks
		// remove that background when they call TryToClosePanel.
		Singleton<PanelManager>.Instance.ShowOnlyBackgroundForPanel(gameObject);
		Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyPasswordChange);
		Singleton<ApiManager>.Instance.SetCompanyPasswordHash(passwordHash, delegate
		{
			oldPasswordHash = passwordHash;
			Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Hidden);
		}, delegate
		{
			Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyOptions);
			Singleton<NoInternetConnection>.Instance.OnNoInternetConnection();
		}, delegate
		{
			Singleton<ProblemWithServer>.Instance.TryToShowPanel();
		});
	}
}
