/*
 * Shows a stand's name, price, build time, description and next sprite, and enables the build
 * button only while the coin balance covers the price. ShowBuildPanel stores the stand, fills the
 * panel, activates it and then checks coins. While the panel is enabled, coin-update events
 * recheck the button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BuildStandPanel : BasePanel {

	public static BuildStandPanel A;

	public ProductionController B;
	public Button AB;
	public Text BB;
	public Text AAB;
	public Text BAB;
	public Text ABB;
	public Image BBB;

	Stand AAAB;

	private void Start() => A = this;

	// Buttons

	public void Close()
	{
		AnimacjaOkien.B.A.enabled = true;
		gameObject.SetActive(false);
	}

	public void ShowBuildPanel(Stand O)
    {
		// Does nothing when one more stand would exceed the size of the stands list.
		if (B.GetStandsQuantity() + 1 > B.stands.Count) { return; }

		AAAB = O;

		BB.text = Tlumaczenia.instancja.Tlumaczenie(O.standName);
		AAB.text = Gra.abs.Cena(O.buildingPrice);
		TimeSpan t = TimeSpan.FromSeconds(O.GetBuildingTimeSec());
		BAB.text = Tlumaczenia.instancja.Tlumaczenie("Czas budowy:") + $" [{CreateTimeStringFromTime(t)}]";
		ABB.text = Tlumaczenia.instancja.Tlumaczenie(O.description);

		BBB.sprite = O.appearance.GetNextBuildingSprite();

		// The panel must be active before checkCoinsAmount, which returns early while inactive.
		gameObject.SetActive(true);

        checkCoinsAmount();

		Samouczek.Instance.WylaczSamouczek(0, true);
		Samouczek.Instance.WlaczSamouczek(1, false);

		StartCoroutine(AnimacjaOkien.B.Okno(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), false));
	}

	private void checkCoinsAmount(long O = -1)
	{
		if (!gameObject.activeSelf) return;

		// -1 means no amount was given, so the current balance is read; event calls pass the new
		// amount.
		if (O == -1)
		{
			O = Gra.abs.A;
		}

		long amount = AAAB.buildingPrice;

		AB.interactable = amount <= O;
	}

	private void OnEnable()
    {
        EventManager.AddListener<long>("coinsAmountUpdated", checkCoinsAmount);
    }

	private void OnDisable()
    {
        EventManager.RemoveListener<long>("coinsAmountUpdated", checkCoinsAmount);
    }
}
