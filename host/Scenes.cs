// The host's scene builder: what each scene of the game holds, built from the components named here
// (a component whose script is not in the build yet is left out, as a missing script is in Unity).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
	public static class Scenes
	{
		static readonly Type[] noTypes = new Type[0];

		/// <summary>The objects of each scene: object name and the scripts on it.</summary>
		public static readonly Dictionary<string, string[][]> contents = new Dictionary<string, string[][]>
		{
			{ "Loading", new[]
				{
					new[] { "EventManager", "EventManager" },
					new[] { "SaveGame", "SaveGame" },
					new[] { "ApiManager", "ApiManager" },
					new[] { "Player", "Player" },
					new[] { "Testing", "Testing" },
					new[] { "Sounds", "Sounds" },
					new[] { "Canvas", "PanelManager" },
					new[] { "Loading", "Loading", "GameLoadingController" },
				}
			},
			{ "Register", new[]
				{
					new[] { "EventManager", "EventManager" },
					new[] { "SaveGame", "SaveGame" },
					new[] { "ApiManager", "ApiManager" },
					new[] { "Player", "Player" },
					new[] { "Canvas", "PanelManager" },
					new[] { "Register", "LoginManager" },
					new[] { "Cloud save", "SaveGameCloud", "GooglePlayGamesController" },
				}
			},
			{ "Game", new[]
				{
					new[] { "EventManager", "EventManager" },
					new[] { "SaveGame", "SaveGame" },
					new[] { "ApiManager", "ApiManager" },
					new[] { "Player", "Player" },
					new[] { "Rain canvas/Rain", "RainAnimation" },
					// The shift icon is hidden until the first shift is known.
					new[] { "Top bar", "TopBar shift.enabled=False" },
					// Its table stands before the line reads the upgrades.
					new[] { "Quick upgrades", "QuickUpgrades", "QuickUpgradesPanel", "PiggyBankPanel" },
					new[] { "No internet connection", "NoInternetConnection", "InternetConnectionChecker", "ProblemWithServer" },
					new[] { "Storehouse", "Storehouse", "StorehouseAppearance" },
					// Prices of a unit as the offline model counts them (Car.GetTotalResourceCost); sold back at half.
					new[] { "Raw material 1", "RawMaterial number=1 price=200 sellPrice=100" },
					new[] { "Raw material 2", "RawMaterial number=2 price=100 sellPrice=50" },
					new[] { "Raw material 3", "RawMaterial number=3 price=300 sellPrice=150" },
					new[] { "Raw material 4", "RawMaterial number=4 price=200 sellPrice=100" },
					new[] { "Raw material 5", "RawMaterial number=5 price=200 sellPrice=100" },
					new[] { "Raw materials", "RawMaterials" },
					new[] { "Upgrade time and price", "UpgradeTimeAndPrice" },
					new[] { "Upgrade parking or storehouse", "UpgradeParkingOrStorehouse" },
					new[] { "Build or upgrade stand panel", "BuildOrUpgradeStandPanel" },
					new[] { "Buildings appearance", "BuildingsAppearanceController" },
					new[] { "Ads", "Ads" },
					new[] { "Human resources", "HumanResources" },
					new[] { "All workers panel", "AllWorkersPanel" },
					new[] { "Recruitment department panel", "RecruitmentDepartmentPanel" },
					new[] { "Dismiss panel", "DismissPanel" },
					new[] { "Transfer panel", "TransferPanel" },
					new[] { "Training panel", "TrainingPanel" },
					new[] { "Explanation of perks panel", "ExplanationOfPerksPanel" },
					new[] { "Maintenance person", "MaintenancePerson" },
					new[] { "Production panel", "ProductionPanel" },
					new[] { "Scientists", "Scientists" },
					new[] { "Scientists panel", "ScientistsPanel" },
					new[] { "Menu", "Menu" },
					new[] { "Tournaments", "Tournaments" },
					new[] { "Tournament panel", "TournamentPanel" },
					new[] { "Ranking", "Ranking" },
					new[] { "Fans battle", "FansBattle" },
					new[] { "Company", "Company", "CompanyMembers", "CompanyChat", "CompanyTasks", "CompanyUpgrades", "CompanyUpgradesTab", "CompanyOptions", "CompanyDescription", "CompanyRequirements", "CompanyPasswordChange", "TakingOverCompany" },
					new[] { "List of companies", "ListOfCompanies", "CompanyRegistration", "JoiningCompany", "PasswordPanel" },
					new[] { "Company member panels", "PlayersRank", "KickPlayerOutOfCompany", "LeaveCompany", "LeavingCompanyPanel", "DissolveCompany" },
					new[] { "Offline income", "OfflineIncomeManager", "Production_line.OfflineIncome.OfflineIncome" },
					new[] { "Offline income panel", "OfflineIncomePanel" },
					new[] { "Tasks", "Tasks", "TasksPanel" },
					new[] { "Achievements", "Achievements", "AchievementsPanel" },
					new[] { "Mailbox", "Mailbox", "MailboxPanel" },
					new[] { "Tutorial", "Tutorial" },
					new[] { "Map", "Map", "MapPanel" },
					new[] { "Bankruptcy", "Bankruptcy", "BankruptcyPanel" },
					new[] { "Bonuses", "Bonuses", "BonusesPanel" },
					new[] { "Powerups", "PowerupsController", "PowerupBonuses", "DoublePowerup" },
					new[] { "Plane", "PlanePowerup powerupId=plane displayDuration=10 frequencyMin=60 frequencyMax=120 _bonusMultiplier=1" },
					new[] { "Gnome", "GnomePowerup powerupId=gnome displayDuration=10 frequencyMin=90 frequencyMax=180" },
					new[] { "Kite", "KitePowerup powerupId=kite kitePowerupType=MoreFans displayDuration=10 frequencyMin=90 frequencyMax=180" },
					new[] { "Kite cheaper upgrades", "KitePowerup powerupId=kiteCheaperBuildingsUpgrade kitePowerupType=CheaperBuildingsUpgrade duration=60 bonusFactor=0.8 displayDuration=10 frequencyMin=120 frequencyMax=240" },
					new[] { "Roe", "RoePowerup powerupId=roe roePowerupType=InstantSellCars displayDuration=10 frequencyMin=90 frequencyMax=180" },
					new[] { "Roe more expensive cars", "RoePowerup powerupId=roeMoreExpensiveCars roePowerupType=MoreExpensiveCars duration=60 bonusFactor=1.5 displayDuration=10 frequencyMin=120 frequencyMax=240" },
					new[] { "Express line", "ExpressLine", "ExpressLinePanel", "GameSpeedController" },
					new[] { "Daily login", "DailyLogin", "DailyLoginPanel" },
					new[] { "Free crystals box", "FreeCrystalsBox" },
					new[] { "Merchant", "Merchant", "MerchantPanel" },
					new[] { "Shop", "BuyingCrystals", "BuyingCrystalsPanel", "RedeemCode", "FirebaseRemoteConfig", "GreatOffer", "GreatOfferPanel" },
					new[] { "Our new games offer", "OurNewGamesOffer" },
					new[] { "New game offer", "NewGameOffer offerID=0" },
					new[] { "Main Camera", "Camera", "CameraSettings" },
					new[] { "Settings", "Settings", "SettingsPanel", "LeavingGame" },
					new[] { "Cloud save", "SaveGameCloud", "GooglePlayGamesController" },
					new[] { "Choosing country", "ChoosingCountry" },
					new[] { "Report problem", "ReportProblem", "ReportProblemResultPanel" },
					new[] { "Detection of cheating", "DetectionOfCheating" },
					new[] { "Notifications", "NotificationManager" },
					// The button a tap lands on is the selected object of the scene's event system.
					new[] { "EventSystem", "EventSystems.EventSystem" },
				}
			},
		};

		/// <summary>
		/// Lists of scene objects a script holds ("Script.field"): the objects, children of the script's object. The
		/// maintenance man's paths are named by their two ends; the scientists' cars are one a scientist and one a
		/// car they develop.
		/// </summary>
		public static readonly Dictionary<string, string[]> objectLists = new Dictionary<string, string[]>
		{
			{ "MaintenancePerson.officePath", new[] { "Office 1", "Office 2" } },
			{ "MaintenancePerson.pathContainers", new[] { "Office", "Stand 1", "Stand 2", "Stand 3", "Stand 4", "Stand 5" }
				.SelectMany((a, i) => new[] { "Office", "Stand 1", "Stand 2", "Stand 3", "Stand 4", "Stand 5" }.Skip(i + 1).Select(b => a + " - " + b)).ToArray() },
			{ "Menu.leftMenuButtons", new[] { "Company button" } },
			{ "GnomePowerup.spawnPoints", new[] { "Gnome position 1", "Gnome position 2", "Gnome position 3" } },
			{ "PowerupsController._kitePositions", new[] { "Kite position 1", "Kite position 2", "Kite position 3" } },
			{ "PowerupsController._roePositions", new[] { "Roe position 1", "Roe position 2", "Roe position 3" } },
			{ "Scientists.cars", Enumerable.Range(1, 10).Select(i => "Scientist " + i).ToArray() },
			{ "Scientists.developedCar", Enumerable.Range(1, 15).Select(i => "Developed car " + i).ToArray() },
		};

		/// <summary>
		/// Rows the panels' prefabs hold (Resources.prefabChildren): the workers panel's row for each stand and the
		/// maintenance man's, its three shift buttons, the recruitment department's four offers, the raw materials
		/// panel's row for each stand.
		/// </summary>
		static readonly Dictionary<string, string[]> prefabChildren = new Dictionary<string, string[]>
		{
			{ "Panels/AllWorkers", new[] { "rama", "zawieszenie", "silnik", "tapicerka", "karoseria", "Konserwator" }.Select(n => "Mask/Content/" + n)
				.Concat(new[] { "Shift/Day", "Shift/Evening", "Shift/Night" }).ToArray() },
			{ "Panels/RecruitmentDepartment", new[] { "Workers/1", "Workers/2", "Workers/3", "Workers/4" } },
			{ "Panels/SelectTask", new[] { "Tasks/1", "Tasks/2", "Tasks/3" } },
			{ "Panels/Settings", new[] { "Languages container/Polski", "Languages container/English" } },
			{ "Panels/RawMaterials", Enumerable.Range(1, 5).Select(n => "Scroll rect/Mask/Content/Raw material container " + n).ToArray() },
		};

		public static Type Script(string name) { return typeof(Singleton<>).Assembly.GetType(name) ?? typeof(Camera).Assembly.GetType("UnityEngine." + name); }

		public static void Build(string scene)
		{
			if (!contents.TryGetValue(scene, out string[][] objects)) return;
			foreach (KeyValuePair<string, string[]> prefab in prefabChildren) Resources.prefabChildren[prefab.Key] = prefab.Value;
			List<Component> made = new List<Component>();
			foreach (string[] o in objects)
			{
				// "Parent/Child": an object the scene keeps under another.
				GameObject go = new GameObject(o[0].Substring(o[0].LastIndexOf('/') + 1)) { placeholder = true };
				if (o[0].Contains('/'))
				{
					string parentName = o[0].Substring(0, o[0].LastIndexOf('/'));
					GameObject parent = GameObject.Find(parentName) ?? new GameObject(parentName) { placeholder = true };
					go.transform.SetParent(parent.transform, false);
				}
				for (int i = 1; i < o.Length; i++)
				{
					// "Script field=value ...": the values the scene file keeps on that script.
					string[] words = o[i].Split(' ');
					Type script = Script(words[0]);
					// A singleton that lives on from an earlier scene keeps its place.
					if (script == null || UnityEngine.Object.FindObjectOfType(script) != null && IsSingleton(script)) continue;
					Component c = go.AddComponent(script);
					foreach (FieldInfo f in script.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
						if (objectLists.TryGetValue(script.Name + "." + f.Name, out string[] names))
						{
							List<GameObject> children = names.Select(n => { GameObject child = new GameObject(n) { placeholder = true }; child.transform.SetParent(go.transform, false); return child; }).ToList();
							f.SetValue(c, f.FieldType == typeof(List<Transform>) ? (object)children.Select(g => g.transform).ToList() : children);
						}
					foreach (string value in words.Skip(1))
					{
						string name = value.Substring(0, value.IndexOf('=')), text = value.Substring(value.IndexOf('=') + 1);
						if (name.Contains('.'))
						{
							// "field.property=value": a property of the object the field holds (e.g. a UI component's enabled).
							object holder = script.GetField(name.Split('.')[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(c);
							PropertyInfo p = holder.GetType().GetProperty(name.Split('.')[1]);
							p.SetValue(holder, Convert.ChangeType(text, p.PropertyType, CultureInfo.InvariantCulture));
							continue;
						}
						FieldInfo f = script.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
						f.SetValue(c, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, text) : Convert.ChangeType(text, f.FieldType, CultureInfo.InvariantCulture));
					}
					made.Add(c);
				}
			}
			if (scene == "Game") ProductionLine.Build();
			foreach (Component c in made) Link(c);
		}

		/// <summary>
		/// The scene's references between the game's own scripts: a field left empty gets the script of its type
		/// on the same object, or the live manager of that type, or (a prefab field) a blank prefab with it; a list of scripts gets every live one, in the
		/// scene's order. Hidden fields are the scripts' own business.
		/// </summary>
		static void Link(Component c)
		{
			for (Type t = c.GetType(); t != null && t.Assembly == typeof(Singleton<>).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || !f.IsPublic && !f.IsDefined(typeof(SerializeField)) || f.IsDefined(typeof(HideInInspector))) continue;
					Type type = f.FieldType;
					if (typeof(MonoBehaviour).IsAssignableFrom(type) && type.Assembly == t.Assembly && (f.GetValue(c) as UnityEngine.Object) == null)
						f.SetValue(c, c.gameObject.components.FirstOrDefault(type.IsInstanceOfType) ?? (IsSingleton(type) ? UnityEngine.Object.FindObjectOfType(type)
							: f.Name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0 ? Resources.Load<GameObject>(f.Name).AddComponent(type) : null));
					else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && typeof(MonoBehaviour).IsAssignableFrom(type.GetGenericArguments()[0])
						&& type.GetGenericArguments()[0].Assembly == t.Assembly && f.GetValue(c) is IList list && list.Count == 0)
						foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(type.GetGenericArguments()[0])) list.Add(o);
					else if (type.IsArray && typeof(MonoBehaviour).IsAssignableFrom(type.GetElementType()) && type.GetElementType().Assembly == t.Assembly && (f.GetValue(c) as Array)?.Length == 0)
					{
						UnityEngine.Object[] live = UnityEngine.Object.FindObjectsOfType(type.GetElementType());
						Array array = Array.CreateInstance(type.GetElementType(), live.Length);
						Array.Copy(live, array, live.Length);
						f.SetValue(c, array);
					}
				}
		}

		/// <summary>
		/// Rows that the scene and the prefabs hold in lists of the game's scripts: an icon for each quick upgrade;
		/// each era container of the quick upgrades panel holds as many upgrade cards as its name says; the raw
		/// materials panel and the offline income panel show the ten raw material boxes; the company mini-game's
		/// board (nine picture buttons, seven pictures each with its odd one, three more odd ones for the seventh)
		/// and the buttons' onClick.
		/// </summary>
		public static void PrefabContent(Component c)
		{
			List<BoxUI> boxes = (c as RawMaterialsPanelUI)?.boxes ?? (c as OfflineIncomePanelUI)?.boxes;
			for (int i = 1; boxes != null && i <= 10; i++)
			{
				GameObject box = new GameObject("Box " + i) { placeholder = true };
				box.transform.SetParent(c.transform, false);
				boxes.Add(box.AddComponent<BoxUI>());
			}
			if (c is Minigra game)
			{
				for (int i = 1; i <= 9; i++)
				{
					GameObject picture = new GameObject("Picture " + i) { placeholder = true };
					picture.transform.SetParent(game.transform, false);
					game.przyciski.Add(picture.AddComponent<UnityEngine.UI.Image>());
					picture.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(game.WybranieGrafiki);
				}
				for (int i = 1; i <= 7; i++)
				{
					game.lista.Add(Resources.Load<Sprite>("Minigame/" + i));
					game.lista2.Add(Resources.Load<Sprite>("Minigame/" + i + " odd"));
				}
				for (int i = 1; i <= 3; i++) game.lista3.Add(Resources.Load<Sprite>("Minigame/7 odd " + i));
				game.przycisk_losowania.onClick.AddListener(game.RozpocznijMinigre);
				game.wynik.transform.Find("OK").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(game.ZamknijKoniecCzasu);
			}
			// The icon prefab the coins and crystals fly as; the kinds of icon the earnings animator holds, a step of 10
			// and five icons at most, as the scripts' comments count them.
			if (c is EarningsAnimatorManager || c is QuickUpgrades)
				c.GetType().GetField("_currencyAnimationImagePrefab", BindingFlags.Instance | BindingFlags.NonPublic)
					.SetValue(c, Resources.Load<GameObject>("Currency icon").AddComponent<CurrencyAnimationImage>());
			if (c is EarningsAnimatorManager)
				c.GetType().GetField("_currencyAnimDataList", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(c, Enum.GetValues(typeof(CurrencyAnimType)).Cast<CurrencyAnimType>()
					.Select(type => new CurrencyAnimData { typeOfAnimation = type, sprite = Resources.Load<Sprite>("Currency/" + type), animationDestination = c.transform, currencyPerStep = 10, maxCurrencyImages = 5 }).ToList());
			if (c is QuickUpgrades upgrades)
				foreach (QuickUpgradeType type in Enum.GetValues(typeof(QuickUpgradeType)))
					upgrades.upgradeSprites.Add(new UpgradeSprite { upgrade = type, sprite = Resources.Load<Sprite>("Upgrades/" + type) });
			// The country panel's Choose Country button starts not interactable: a pick enables it (ChoosingCountry).
			if (c is UnityEngine.UI.Button choose && c.name == "Choose Country" && c.transform.parent?.name == nameof(Panel.ChoosingCountry))
				choose.interactable = false;
			if (!(c is QuickUpgradePanelUI panel)) return;
			for (int count = 3; count <= 6; count++)
			{
				EraContainerUI era = panel.GetEraContainer(count).AddComponent<EraContainerUI>();
				for (int i = 0; i < count; i++)
				{
					GameObject card = new GameObject("Upgrade " + (i + 1)) { placeholder = true };
					card.transform.SetParent(era.transform, false);
					era.upgrades.Add(card.AddComponent<QuickUpgradeUI>());
				}
			}
		}

		static bool IsSingleton(Type t)
		{
			for (; t != null; t = t.BaseType)
				if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Singleton<>)) return true;
			return false;
		}
	}
}
