using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using I2.Loc;

/// <summary>
/// The Register scene: the nick the player enters is registered on the server, the auth token kept
/// (encrypted with XORCipher) and the game entered.
/// </summary>
public class LoginManager : Singleton<LoginManager>
{
	public InputField nickInputField;
	public Text information;

	private void Start()
	{
		information.text = LocalizationManager.GetTextTranslation("Podaj nick");
		nickInputField.onEndEdit.AddListener(Register);
	}

	public void Register(string nick)
	{
		if (string.IsNullOrEmpty(nick))
		{
			return;
		}
		// The nick rule of RegexConstantsAndFunction (3 to 16 characters), checked as CompanyRegistration checks a name.
		if (nick.Length < RegexConstantsAndFunction.MIN_LENGTH)
		{
			information.text = LocalizationManager.GetTextTranslation("Nick powinien składać się przynajmniej z 3 znaków.");
			return;
		}
		if (nick.Length > RegexConstantsAndFunction.MAX_LENGTH)
		{
			information.text = LocalizationManager.GetTextTranslation("Nick może mieć najwyżej 16 znaków.");
			return;
		}
		if (!RegexConstantsAndFunction.NameIsCorrect(nick))
		{
			information.text = LocalizationManager.GetTextTranslation("Nick może zawierać tylko litery i cyfry.");
			return;
		}

		Singleton<ApiManager>.Instance.Register(nick, false, response =>
		{
			string authToken = (string)response["auth_token"];
			Singleton<ApiManager>.Instance.SetAuthToken(XORCipher.Encrypt(authToken));
			EventManager.TriggerEvent("registered", nick, authToken);
			Singleton<SaveGame>.Instance.ForceInstantCommit();
			SceneManager.LoadScene(SharedData.SCENENAME_GAME);
		}, () =>
		{
			information.text = LocalizationManager.GetTextTranslation("Brak połączenia z internetem");
		}, error =>
		{
			information.text = error;
		});
	}

	/// <summary>
	/// A save found in the cloud before registering can be loaded instead.
	/// </summary>
	public void ShowLoadingFromCloudPanel()
	{
		Singleton<PanelManager>.Instance.ShowPanel(gameObject, string.Empty, Background.VerySmall, Panel.LoadSaveFromCloudQuestion, false, null, panel =>
		{
			panel.transform.Find("Question").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation("Czy na pewno chcesz wczytać dane z chmury?");
			panel.transform.Find("Yes").GetComponent<Button>().onClick.AddListener(() =>
			{
				Singleton<PanelManager>.Instance.TryToClosePanel(Panel.LoadSaveFromCloudQuestion);
				Singleton<SaveGameCloud>.Instance.Load();
			});
			panel.transform.Find("No").GetComponent<Button>().onClick.AddListener(() => Singleton<PanelManager>.Instance.TryToClosePanel(Panel.LoadSaveFromCloudQuestion));
		});
	}
}
