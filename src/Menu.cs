using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The side menus of the Game scene: their buttons, the ones hidden while there is no connection, and
/// the player's flag.
/// </summary>
public class Menu : Singleton<Menu> {
	public List<GameObject> leftMenuButtons = new List<GameObject>();
	public List<GameObject> rightMenuButtons = new List<GameObject>();
	public Image flag;

	public List<GameObject> GetButtonsToHide() {
		return leftMenuButtons.Concat(rightMenuButtons).ToList();
	}

	public void UpdateFlag() {
		flag.sprite = Singleton<Flags>.Instance.GetCountryFlag(Singleton<Player>.Instance.countryCode);
		flag.enabled = flag.sprite != null;
	}

	public bool AAAB => leftMenuButtons.Any(b => b.activeSelf);

	public void WlaczLubWylaczPanelLewy() {
		bool open = !AAAB;
		foreach (GameObject button in leftMenuButtons)
			button.SetActive(open);
	}

	private void Start() {
		UpdateFlag();
	}
}
