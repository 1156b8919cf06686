/*
 * Shows the perks explanation panel through PanelManager, which calls SetupPanel with the panel
 * object; that callback localizes each entry's text line by line, keeping the first integer found
 * in each line, and pads short entries to four lines.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using I2.Loc;

public class ExplanationOfPerksPanel : Singleton<ExplanationOfPerksPanel>
{
    public void ShowPanel()
	{
		Singleton<PanelManager>.Instance.ShowPanel(gameObject, "", Background.MediumToLarge, Panel.ExplanationOfPerks, false, null, SetupPanel, null, null, null, null, false, false);


		AnalyticsEvents.EventsManagerMethods.OnExplanationOfPerksPanelWasShown();
	}

    private void SetupPanel(GameObject panel)
	{
		base.StartCoroutine(Singleton<PanelManager>.Instance.SetScrollRect(Panel.ExplanationOfPerks, panel.transform.Find("Mask").GetComponent<ScrollRect>(), false, false));

		Transform unit = panel.transform.Find("Mask/Content");

		// Each child of Mask/Content must have an "Information" child holding a TextMeshProUGUI.
		foreach(Transform _unit in unit)
		{
			TextMeshProUGUI saw = _unit.transform.Find("Information").GetComponent<TextMeshProUGUI>();

			string[] rage = saw.text.Split(new char[]{'\n'}, System.StringSplitOptions.RemoveEmptyEntries);

			string ride = string.Empty;

			foreach (string _ride in rage)
			{
				int num2 = 0;

				bool result = false;

				foreach (string one in _ride.Split(" ".ToCharArray()))
				{
					result = int.TryParse(one, out num2);

					if (result)
					{
						break;
					}
				}

				// Example: "Gain 5 gold" becomes key "Gain /1/ gold"; its translation gets "/1/"
				// replaced by 5 and is prefixed with "- ".
				string key = _ride.Replace(num2.ToString(), "/1/");

				ride = ride + "- " + LocalizationManager.GetTextTranslation(key).Replace("/1/", num2.ToString()) + "\n";
			}

			// An entry with two source lines gets two extra newlines; four or more get none.
			for (int i = rage.Length; i < 4; i++)
			{
				ride = ride + "\n";
			}

			saw.text = ride;
		}
		return;
	}

    public ExplanationOfPerksPanel()
    {
    }
}
