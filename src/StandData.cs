/*
 * Holds one stand's persisted state and the static tables used to price stands. With
 * MemberSerialization.OptIn, only fields marked JsonProperty are written, so computed properties
 * and static tables stay out of the JSON.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class StandData
{
	public StandData()
	{

	}

	/// <summary>
	/// Resets balance to the key-0 entry of balanceDefault, which is 400.
	/// </summary>
	void SetDefaultStertSum()
	{
		this.balance = balanceDefault [0];
	}

	[JsonProperty]
	public float balance = 0;



	[JsonProperty]
	public float buildingTimePassed = 0f;

	[JsonProperty]
	public int level = 0;

	[JsonProperty]
	public int levelMax = 0;

	[JsonProperty]
	public bool completed = false;

	[JsonProperty]
	public float available = 0f;

	[JsonProperty]
	public bool buying = false;

	[JsonProperty]
	public float costBuying = 0f;

	/// <summary>
	/// Indexes priceApr, so only 0 and 1 are in range.
	/// </summary>
	[JsonProperty]
	public int expiryStep = 0;



	public float buyPrice
	{
		get
		{
			// Level 0 is free, and formattedBuyPrice shows that as the localized Free token; at
			// expiryStep 0 and level 2 the price is 100 * 2.5^2 = 625.
			return this.level == 0 ? 0 : baseExpiryPriceForCalendar[this.idPrice] * Mathf.Pow(priceApr[expiryStep],this.level);
		}
	}

	public float incomePerSecond
	{
		get
		{
			return this.available;
		}
	}

	public float totalBalance
	{
		get
		{
			return this.balance;
		}
	}

	public string formattedBuyPrice{
		get
		{
			if (this.buyPrice == 0) {
				return Singleton<Localization>.Instance.GetToken("Free","");
			}
			return this.buyPrice.ToShortMoney();
		}
	}

	public int idPrice{
		get{
			// Bitwise AND of expiryPrice with the period, which is doubled when expiryStep is not
			// zero: 10 & 100000 and 10 & 200000 both give index 0.
			return ((expiryPrice) & (expiryStep == 0 ? (idPricePeriod) :(2*idPricePeriod)));
		}
	}


	public void SetLevel(int lvl)
	{
		this.level = lvl;
		// levelMax keeps the highest level ever set, even if level later goes down.
		if (this.level > levelMax) {
			this.levelMax = this.level;
		}

	}


	public static float[] tradingTimeTable = {
		2000, 2750, 3600, 4600, 5750, 7050, 7500, 9200, 12000, 13800, 15850, 18100, 18600, 20450, 22350, 24308, 24500, 26200, 27950, 29740, 30000, 31584, 33200, 34848, 35000,
		36300, 37650, 39036, 39200, 40500, 41850, 43269, 43400, 44700, 46100, 47500, 47550, 49100, 50600, 52100
	};


	#region constants
	public static Dictionary<int,float> balanceDefault = new Dictionary<int, float> (){
		{0,400f}
	};

	/// <summary>
	/// standsCount and StandCount both equal the length of tradingTimeTable.
	/// </summary>
	public static int standsCount{get{return tradingTimeTable.Length;}}

	public static int StandCount{get{return StandData.tradingTimeTable.Length;}}

	public static float[] priceApr = new float[]{2.5f,3.3f};
	public static int idPricePeriod = 100000;

	public static float[] baseExpiryPriceForCalendar = new float[]{100f,125f,300f,500f,600f};
	public static float[] baseBalanceCapMultiplier = new float[]{2.5f,1.5f,3.3f};

	public static int expiryPrice
	{
		get
		{
			return 10;
		}
	}

	#endregion
}
