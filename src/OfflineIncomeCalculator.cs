/*
 * Works out and shows what the game earned while the player was away. Initialize, once a nick is
 * stored, waits 0.3 s and measures the absence as the cheating controller's launch time minus the
 * saved time, then snapshots money and two other stats. For absences over 10 s it runs a sped-up
 * simulation of at most 600 s and shows the BAB panel. When "Speed:initialSpeedupStopped" fires,
 * time beyond 600 s is settled in bulk and the stat deltas are animated. The money gained becomes
 * offlineIncome, which Take or TakeX2 pays out. Both branches end in calculationsCompleted, the
 * speedup one once the event arrives.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Events;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Net;
using System.Net.Sockets;

public class OfflineIncomeCalculator : MonoBehaviour 
{
    /// <summary>
    /// Set in Awake, so it refers to the most recently awoken instance.
    /// </summary>
    static public OfflineIncomeCalculator A;
    public Counter B;
    public Counter AB;
    public Counter BB;
    public Counter AAB;
    public GameObject BAB;
    public GameObject ABB;

    /// <summary>
    /// Snapshots taken in afterTimeout; speedupStopped subtracts them from the current values to
    /// get the deltas earned offline.
    /// </summary>
    long moneyAtStart;
    TimeSpan offlineTime;
    long secondStatAtStart;
    long thirdStatAtStart;
    long offlineIncome;

    CheatingController cheatingController;
    public Button BABB;
    public GameObject ABBB;
    /// <summary>
    /// True from the start of afterTimeout until calculationsCompleted runs.
    /// </summary>
    public bool BBBB = false;
    /// <summary>
    /// Starts at DateTime.MinValue, so the first OnApplicationPause after the 5 s guard always
    /// passes the two-minute check on this field.
    /// </summary>
    DateTime lastPauseTime;

    private void Awake()
    {
        A = this;
        // Safety net: if the ABB panel is still up 10 s after Awake, it and BAB are hidden and
        // Time.timeScale is reset to 1.
        StartCoroutine(CheckIfLoadingPanelIsStillActive());
    }

    TimeSpan getFixedTimePassed()
    {
        cheatingController = GameDataStore.instance.GetCheatingController();
        cheatingController.Initialize();
        DateTime launchTime = cheatingController.GetLaunchTime();
        if (cheatingController.isCheater)
        {
            StartCoroutine(ZapiszGraczaKtoryOszukal());
            Debug.LogWarning("USER IS CHEATER");
        }

        DateTime lastMemoryTime = GameDataStore.instance.savedAt;
        TimeSpan timePassed = launchTime - lastMemoryTime;
        // Short or negative gaps count as no absence. A save 3 s before launch gives 3 s, so zero
        // is returned.
        if (lastMemoryTime.Ticks == 0 || timePassed.TotalSeconds < 5)
            return TimeSpan.FromTicks(0);
        return timePassed;
    }

    IEnumerator ZapiszGraczaKtoryOszukal()
    {
        // The PlayerPrefs flag is written before the request is sent, so the report is attempted
        // at most once per device even if the request fails.
        if (PlayerPrefs.GetString("ZapiszGraczaKtoryOszukal", string.Empty) != "tak")
        {
            PlayerPrefs.SetString("ZapiszGraczaKtoryOszukal", "tak");
            PlayerPrefs.Save();

            string adres = Gra.abs.BBBAB +
                           "ZapiszGraczaKtoryOszukal.php?" +
                           "Nick=" + WWW.EscapeURL(Gra.abs.abt);

            WWW www = new WWW(adres);
            yield return www;
        }
    }

    void removeSubassemblies()
    {
        try
        {
            // Iterates a copy so the loop is unaffected if DestroySubassembly changes
            // SubassemblyList.
            List<Subassembly> list = new List<Subassembly>(Singleton<Subassemblies>.Instance.SubassemblyList);
            foreach (var item in list)
            {
                Singleton<Subassemblies>.Instance.DestroySubassembly(item);
            }
        }
        catch (Exception ex)
        {
            StartCoroutine(ZapiszBlad.A.Zapisz(ex));
        }
    }

    void processOfflineModeOver10Minutes()
    {
        const int offlineTimeForExtraProcessing = 600;

        // Only time past the first 600 s is settled here, because the live speedup already covered
        // those 600 s. An absence of 1500 s gives 900 s of extra time.
        float extraTime = Mathf.Max(0, (float) offlineTime.TotalSeconds - (float) offlineTimeForExtraProcessing);
        if (extraTime > 0)
        {
            // Time scale is held at 0 while stands, cars and materials are changed in bulk, then
            // restored to 1.
            GameSpeedController.Instance.SetTimeScale(0);
            removeSubassemblies();
            resetStands();
            sellCars(extraTime);
            sellRawMaterials(extraTime);
            PanelLiczniki.BAB.GameTimeJumpForward((float)(extraTime * PanelLiczniki.BAB.BBAB));
            GameSpeedController.Instance.SetTimeScale(1);
        }

        calculationsCompleted();
    }

	public void Take()
    {
		Gra.abs.AddCoins (offlineIncome, false, true);
		BAB.SetActive (false);
		AnimacjaOkien.B.A.enabled = true;
    }

	public void TakeX2()
    {
		Reklamy.Instance.WyswietlReklame ();
		// The ad is requested, then double the income is credited at once; the button is only
		// interactable while Update finds an ad available.
		Gra.abs.AddCoins (offlineIncome * 2, false, true);
		BAB.SetActive (false);
		AnimacjaOkien.B.A.enabled = true;
    }
		

    void afterTimeout()
    {
        BBBB = true;
        offlineTime = getFixedTimePassed();

        const int offlineTimeForExtraProcessing = 600;
        // Caps the sped-up simulation at 600 s. Longer absences are handled later by
        // processOfflineModeOver10Minutes.
        float time = Mathf.Min(offlineTimeForExtraProcessing, (float) offlineTime.TotalSeconds);
        moneyAtStart = Gra.abs.A;
        secondStatAtStart = Gra.abs.BBB;
        thirdStatAtStart = Gra.abs.BAAB;
        if (offlineTime.Ticks > 0 && offlineTime.TotalSeconds > 10)
        {
            GameSpeedController.Instance.InitialSpeedup(time);
            BAB.SetActive(true);
            SoundManager.instance.PlayOfflineIncomeCounting();
        }
        else
        {
            ABB.SetActive(false);
            calculationsCompleted();
        }
    }

    void speedupStopped()
    {
        // Runs before offlineIncome is measured, so whatever the extra-time sales add to Gra.abs.A
        // is counted in the delta.
        processOfflineModeOver10Minutes();
        B.AnimateTo (offlineTime);
		AB.AnimateTo (Gra.abs.BBB - secondStatAtStart, true);
		BB.AnimateTo (Gra.abs.BAAB - thirdStatAtStart, true);
        offlineIncome = Gra.abs.A - moneyAtStart;
		// The measured income is passed to Pay here; the player receives it only through Take or
		// TakeX2.
		Gra.abs.Pay (offlineIncome, false);
		AAB.AnimateTo (offlineIncome, true);
    }

	private void Update()
	{
		BABB.interactable = Reklamy.Instance.CzyMogeWyswietlicReklame ();
	}

    private void OnApplicationPause(bool paused)
    {
        // Unity calls this on both pause and resume, and the paused flag is not checked. A pause
        // followed by a resume 3 min later reloads the scene on resume, provided the last ad is
        // also older than 2 min.
        if (Time.timeSinceLevelLoad > 5f)
        {
            if (DateTime.UtcNow - lastPauseTime > new TimeSpan(0, 2, 0) &&
                DateTime.UtcNow - Reklamy.Instance.lastAdTime > new TimeSpan(0, 2, 0))
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }
            lastPauseTime = DateTime.UtcNow;
        }
    }

    void calculationsCompleted()
    {
        ABB.SetActive(false);
        PlayerPrefsManager.EnableSaving();
        GameDataStore.instance.EnableSaving();
        EventManager.TriggerEvent("StorehousePanel:rawMaterialsBought");
        BBBB = false;

        // Broken stands are repaired only after at least 10 minutes away, and only if one of the
        // three DzialPersonalny shift slots is filled.
        if (offlineTime >= new TimeSpan(0, 10, 0))
        {
            bool CzyKupione = false;
            for (int i = 0; i < DzialPersonalny.BBAB.BBBBB.Length; i++)
            {
                if (DzialPersonalny.BBAB.BBBBB[i] != null)
                {
                    CzyKupione = true;
                    break;
                }
            }

            if (CzyKupione)
            {
                foreach (Stand item in Singleton<ProductionController>.Instance.stands)
                {
                    if (item.state == StandState.Broken)
                        item.Repair();
                }
            }
        }

    }

    private void sellRawMaterials(float seconds)
    {
        const float secondsPerSale = 120f;

        int moneyFromCars = 0;
        try
        {
            // seconds / secondsPerSale gives the number of sales.
            float howManySalesInTotal = seconds / secondsPerSale;
            // One sale per 120 seconds, capped by the units in the storehouse. For 1200 seconds that is 10
            // sales.
            int limit = Mathf.Min(Mathf.FloorToInt(howManySalesInTotal), Singleton<Storehouse>.Instance.GetCapacityUsed());

            // Receives the capped sale count, not the number of units actually sold in the loop
            // below.
            StartCoroutine(UzupelnijIloscSamochodowWZadaniu (limit));

            List<RawMaterial> RawMaterials = Singleton<Storehouse>.Instance.rawMaterials.FindAll(material => !material.blocked && material.quantity > 0);
            if (RawMaterials.Count == 0)
                return;

            int RawMaterialPosition = -1;
            // Round-robin over the available materials: each step sells one unit for twice its
            // price and moves to the next material, wrapping to index 0 at the end. A material is
            // dropped from the list when its quantity reaches zero.
            for (int i = 0; i < limit; i++)
            {
                RawMaterialPosition++;
                if (RawMaterials.Count == 0)
                    break;
                if (RawMaterialPosition >= RawMaterials.Count)
                {
                    RawMaterialPosition = 0;
                }

                RawMaterial R = RawMaterials[RawMaterialPosition];

                moneyFromCars += R.GetPrice() * 2;
                Singleton<Storehouse>.Instance.SubstractRawMaterialsFromStand(R.number, 1);
                EventManager.TriggerEvent("RawMaterial:changed", R.number);
                if (R.quantity == 0)
                    RawMaterials.Remove(R);
            }
        }
        catch (Exception ex)
        {
            StartCoroutine(ZapiszBlad.A.Zapisz(ex));
        }

        // Runs even after a caught exception, so money counted before the failure is still
        // credited.
        Gra.abs.AddCoins(moneyFromCars, false, true);
    }

    IEnumerator UzupelnijIloscSamochodowWZadaniu(int rawMaterialsSold)
    {
        // Waits 2 s before updating the task progress counter.
        yield return new WaitForSeconds(2f);

        if (Zadania.B.ABB != 0)
        {
            Samochod taskCar = null;
            foreach (Samochod car in Samochody.instancja.samochody)
            {
                if (car.BBB == Zadania.B.AABBB)
                {
                    taskCar = car;
                    break;
                }
            }

            int producedCars = 0;
            // Each pass subtracts one car's full material list. Selling 10 units with amounts
            // {2,3} gives 5 then 0, so 2 cars are counted. A pass that goes negative is not
            // counted.
            while (rawMaterialsSold > 0)
            {
                foreach (int amount in taskCar.ABBB)
                {
                    rawMaterialsSold -= amount;
                }
                if (rawMaterialsSold < 0)
                    break;
                producedCars++;
            }

            Zadania.B.ABAAB += producedCars;
            PlayerPrefs.SetInt("iloscWyprodukowanychSamochodow", Zadania.B.ABAAB);
        }
    }

    void sellCars(float seconds)
    {
        int moneyFromCars = 0;
        try
        {
            // The budget is the offline seconds scaled by PanelLiczniki.BAB.BBAB. While the
            // parking is upgrading, the time left on the upgrade is taken off that budget first.
            float moneyInDollars = seconds * PanelLiczniki.BAB.BBAB;
            if (Singleton<Parking>.Instance.state == States.ParkingState.Upgrading)
                moneyInDollars = Math.Max(0F, moneyInDollars - Singleton<Parking>.Instance.UpgradingTimeLeft());
            if (moneyInDollars == 0)
                return;

            float dollarsLimit = moneyInDollars;
            // The loop runs over a copy because cars are removed from Singleton<Parking>.Instance.parkingCars during it.
            List<ParkingCar> ParkingCars = new List<ParkingCar>(Singleton<Parking>.Instance.parkingCars);
            foreach (var ParkingCar in ParkingCars)
            {
                // Cars are sold in list order while the budget stays positive, and selling stops
                // at the first car that does not fit. With a budget of 100 and selling times 40,
                // 50, 30, the budget goes to 60 and then 10, selling two cars, and the third would
                // push it to -20.
                dollarsLimit -= ParkingCar.sellingTime;
                if (dollarsLimit > 0)
                {
                    moneyFromCars += (int)ParkingCar.price;
                    Singleton<Parking>.Instance.RemoveCar(ParkingCar);
                }
                else
                {
                    break;
                }
            }
        }
        catch (Exception ex)
        {
            StartCoroutine(ZapiszBlad.A.Zapisz(ex));
        }

        Gra.abs.AddCoins(moneyFromCars, false, true);
    }

    void resetStands()
    {
        try
        {
            foreach (var Stand in Singleton<ProductionController>.Instance.stands)
            {
                if (Stand.state == StandState.Production)
                {
                    // Only stands in Production are reset. The target state depends on their materials.
                    Stand.ChangeState ( Singleton<Storehouse>.Instance.IsThereEnoughMaterials(Stand.number) ? StandState.Ready : StandState.NoMaterials );
                }
            }
        }
        catch (Exception ex)
        {
            StartCoroutine(ZapiszBlad.A.Zapisz(ex));
        }
    }

	IEnumerator CheckIfLoadingPanelIsStillActive()
	{
		yield return new WaitForSeconds(10.0f);
		if (ABB.activeInHierarchy)
		{
			ABB.SetActive (false);
			BAB.SetActive (false);
			Time.timeScale = 1;
		}
	}

	public void Initialize()
    {
        if (PlayerPrefs.GetString("Nick", string.Empty) != string.Empty)
			Invoke("afterTimeout", 0.3f);
        else
			calculationsCompleted();
        // Registered after the timeout is scheduled; the 0.3 s Invoke delay means the listener is
        // in place before afterTimeout can start the speedup.
        EventManager.AddListener("Speed:initialSpeedupStopped", speedupStopped);
    }

    DateTime getCurrentTime()
    {
        // Falls back to the device's UTC clock when the network query returns zero ticks.
        DateTime now = getNetworkTime();
        if (now.Ticks == 0)
            now = DateTime.UtcNow;
        return now;
    }

    DateTime getNetworkTime()
    {
        try
        {
            // A 48-byte request whose first byte is set is sent over UDP port 123 to the first
            // resolved address, with a 2 s receive timeout.
            byte[] ntpData = new byte[48];
            ntpData[0] = 27;

            IPAddress[] addresses = Dns.GetHostEntry("pool.ntp.org").AddressList;
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.Connect(new IPEndPoint(addresses[0], 123));
            socket.ReceiveTimeout = 2000;
            socket.Send(ntpData);
            socket.Receive(ntpData);
            socket.Close();

            // Bytes 40–43 are read as big-endian whole seconds and bytes 44–47 as a fraction of
            // 2^32. Both are converted to milliseconds and added to the UTC epoch built on the
            // return line.
            ulong intPart = (ulong)ntpData[40] << 24 | (ulong)ntpData[41] << 16 | (ulong)ntpData[42] << 8 | ntpData[43];
            ulong fractPart = (ulong)ntpData[44] << 24 | (ulong)ntpData[45] << 16 | (ulong)ntpData[46] << 8 | ntpData[47];
            double milliseconds = intPart * 1000UL + fractPart * 1000UL / 4294967296UL;

            return new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds((long)milliseconds);
        }
        catch (Exception ex)
        {
            Debug.Log("Could not get NTP time");
            Debug.Log(ex);
            // Zero ticks signals failure to getCurrentTime.
            return new DateTime(0);
        }
    }
}
