/*
 * Defines string key names as public constants, each value being the camel-cased spelling of the
 * constant's name, for example MONEY is "money". GetAllFields finds these constants by reflection,
 * so callers can go through every key without listing them by hand. Any public const added here is
 * picked up by that method with no further change.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Linq;

public class SaveKeyName
{
	public const string NICK = "nick";
	public const string COUNTRY_CODE = "countryCode";
	public const string COMPANY = "company";
	public const string DATE_TIME = "dateTime";
	public const string START_OR_COLLECTED_OF_DAYS_ACHIEVEMENT_DATE_TIME = "startOrCollectedOfDaysAchievementDateTime";
	public const string AUTH_TOKEN = "authToken";
	public const string SAVED_AT = "savedAt";

	// Player
	public const string TIME_PLAYED = "timePlayed";
	public const string MONEY = "money";
	public const string EARNED_MONEY = "earnedMoney";
	public const string EARNED_MONEY_CURRENT_PRESTIGE = "earnedMoneyCurrentPrestige";
	public const string CRYSTALS = "crystals";
	public const string FANS = "fans";
	public const string PRESTIGE = "prestige";
	public const string PERCENT_OF_INCREASE_PRICE_OF_CARS = "percentOfIncreasePriceOfCars";
	public const string KITE_BONUS_TIME_LEFT = "kiteBonusTimeLeft";
	public const string ROE_BONUS_TIME_LEFT = "roeBonusTimeLeft";
	public const string LAST_KITE_POWERUP_ID = "lastKitePowerupId";
	public const string LAST_ROE_POWERUP_ID = "lastRoePowerupId";

	public const string BONUSES = "bonuses";

	public const string MAILBOX = "mailbox";
	public const string DAILY_LOGIN = "dailyLogin";
	public const string TASKS = "tasks";

	public const string PRODUCTION_CONTROLLER = "productionController";
	public const string STOREHOUSE = "storehouse";

	// Era
	public const string ERA = "era";
	public const string HUMAN_RESOURCES = "humanResources";
	public const string PRODUCTION = "production";
	public const string PARKING = "parking";
	public const string CAR_SELLER = "carSeller";
	public const string SUBASSEMBLIES = "subassemblies";
	public const string MERCHANT = "merchant";
	public const string TUTORIAL = "tutorial";

	// Bankruptcy
	public const string HAS_NEGATIVE_AMOUNT_OF_MONEY = "hasNegativeAmountOfMoney";
	public const string BANKRUPTCY = "bankruptcy";

	public const string ACHIEVEMENTS = "achievements";
	public const string COMPANY_CHAT = "companyChat";
	public const string SETTINGS = "settings";
	public const string COMPANY_TASKS = "companyTasks";
	public const string LEAVE_COMPANY = "leaveCompany";
	public const string COUNTRIES_NAMES = "countriesNames";
	public const string COMPANY_MEMBERS = "companyMembers";
	public const string TAKING_OVER_COMPANY = "takingOverCompany";
	public const string DETECTION_OF_CHEATING = "detectionOfCheating";
	public const string REPORT_PROBLEM = "reportProblem";
	public const string REDEEM_CODE = "redeemCode";
	public const string EVENTS_MANAGER = "eventsManager";
	public const string OFFLINE_INCOME_MANAGER = "offlineIncomeManager";

	/// <summary>
	/// Builds an instance only to read its Type, which gives the same result as
	/// typeof(SaveKeyName). FlattenHierarchy would also pull in public static members of base
	/// classes, but the only base class here is object. For the MONEY entry, the returned FieldInfo
	/// has Name "MONEY", and GetRawConstantValue() returns "money".
	/// </summary>
	public static List<FieldInfo> GetAllFields()
		=> new SaveKeyName()
			.GetType()
			.GetFields(
				System.Reflection.BindingFlags.Public |
				System.Reflection.BindingFlags.Static |
				System.Reflection.BindingFlags.FlattenHierarchy)
			.Where(A => A.IsLiteral && !A.IsInitOnly)
			.ToList();
}
