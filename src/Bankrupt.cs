/*
 * Detects bankruptcy from coin balance updates and shows a bankruptcy window, and restarts the
 * game on request. Updates from the "coinsAmountUpdated" event store the balance and schedule one
 * deferred check 0.1 s later, so a burst of updates produces a single check that uses the latest
 * balance.
 */
using UnityEngine;
public class Bankrupt : MonoBehaviour
{
	public GameObject OKNOBankructwo;
	private long wysokoscKasyGracza;
	private bool czySprawdziczBankructwo;
	public static Bankrupt instancja;
	public void StartOver()
	{
		string value = PlayerPrefs.GetString("Nick");
		string value2 = PlayerPrefs.GetString("Spolka");
		Gra.abs.StartOver(doStopniaPrestizu: false, bankruptcy: true);
		bool flag = FunkcjeUnityAnalytics.Instance.WybudowanoOstatnieStanowisko();
		if (flag)
		{
			UnityEngine.Analytics.Analytics.CustomEvent("Zbankrutował lub użył guzika \"Zacznij od nowa\"");
		}
		// Writes back the "Spolka" value read before the reset, then saves.
		PlayerPrefs.SetString("Spolka", value2);
		PlayerPrefsManager.Save();
	}
	private void Start()
	{
		EventManager.AddListener<long>("coinsAmountUpdated", onGoldAmountUpdated);
		instancja = this;
	}

	private void onGoldAmountUpdated(long argLong)
	{
		BankruptcyCheck(argLong);
	}

	public void BankruptcyCheck()
	{
		BankruptcyCheck(Gra.abs.BAB);
	}

	private bool isBankrupt(long balance)
	{
		// Returns false as soon as any way to keep earning remains. For example, a balance of 40
		// with a cheapest raw material at 50, an empty storehouse, no subassemblies and no parked
		// cars gives true.
		if (Singleton<Storehouse>.Instance.GetCapacityUsed() > 0)
		{
			return false;
		}
		if (Singleton<Subassemblies>.Instance.data.subassemblies.Count > 0)
		{
			return false;
		}
		int minimalRawMaterialPrice = Singleton<Storehouse>.Instance.GetMinimalRawMaterialPrice();
		if (balance >= minimalRawMaterialPrice)
		{
			return false;
		}
		return Singleton<Parking>.Instance.GetParkingCarsNumber() == 0;
	}

	private void _bankruptcyCheck()
	{
		if (isBankrupt(wysokoscKasyGracza))
		{
			SoundManager.instance.PlayBankrupt();
			OKNOBankructwo.SetActive(true);
		}
		// Clearing the flag lets the next update schedule a new check.
		czySprawdziczBankructwo = false;
	}

	public void BankruptcyCheck(long doKoncaKredytuStartowego)
	{
		if (Gra.abs.abt != string.Empty)
		{
			wysokoscKasyGracza = doKoncaKredytuStartowego;
			if (!czySprawdziczBankructwo)
			{
				// Setting the flag before Invoke means later updates in the same 0.1 s only
				// refresh the stored balance.
				czySprawdziczBankructwo = true;
				Invoke("_bankruptcyCheck", 0.1f);
			}
		}
	}


}
