using System.Text.RegularExpressions;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On a text with a link (made by GetLink): a tap opens the link's address.
/// </summary>
public class OpenHyperlinks : MonoBehaviour, IPointerClickHandler
{
	// The maker's addresses are not in the scripts; these stand in for them.
	public const string termsAndConditionsUrl = "https://example.com/terms-and-conditions";
	public const string privacyPolicyUrl = "https://example.com/privacy-policy";

	public static string GetLink(string url, string text)
	{
		return "<link=\"" + url + "\"><u>" + LocalizationManager.GetTextTranslation(text) + "</u></link>";
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		Match link = Regex.Match(GetComponent<TMP_Text>().text, "<link=\"([^\"]*)\">");
		if (link.Success)
		{
			Application.OpenURL(link.Groups[1].Value);
		}
	}
}
