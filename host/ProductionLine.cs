// The "Game" scene's production line and car park as the scene file lays them out: five stands on the
// line's waypoints, quality control, the car park with its roads and spots, and the prefabs of a part and a
// parked car. Scripts are named, so a script not in the build yet is left out as a missing script is.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
	public static class ProductionLine
	{
		/// <summary>
		/// Instance fields, public or not, so Get and Set reach serialized private fields; static
		/// fields are never matched.
		/// </summary>
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>The stands: name of the stand (its worker's place), build price and build time.</summary>
		static readonly (string name, long price, float seconds)[] stands =
		{
			("rama", 1000, 60), ("zawieszenie", 2000, 90), ("silnik", 3000, 120), ("tapicerka", 4000, 150), ("karoseria", 5000, 180),
		};

		public static void Build()
		{
			// The part and car prefabs are parented here; the holder is set inactive before
			// anything is put under it.
			GameObject prefabs = new GameObject("Prefabs");
			prefabs.SetActive(false);

			// The line: waypoint 0 is where a part comes from, 1 and 3-5 and 7 are the stands, 2 and 6 turns,
			// 8 quality control, 9 the way out to the car park.
			List<Transform> lineWaypoints = new List<Transform>();
			Vector3[] points =
			{
				new Vector3(-2, 0), new Vector3(0, 0), new Vector3(1, 1), new Vector3(2, 0), new Vector3(4, 0),
				new Vector3(6, 0), new Vector3(7, 1), new Vector3(8, 0), new Vector3(10, 0), new Vector3(12, 0),
			};
			GameObject line = new GameObject("Production line");
			for (int i = 0; i < points.Length; i++)
				lineWaypoints.Add(Child(line, "Waypoint " + i, points[i]).transform);

			for (int n = 1; n <= stands.Length; n++)
			{
				GameObject go = new GameObject("Stand " + n);
				// Maps the stand number to its line waypoint: 1→1, 2→3, 3→4, 4→5, 5→7, skipping
				// the turns at 2 and 6.
				go.transform.position = lineWaypoints[n == 1 ? 1 : n <= 4 ? n + 1 : 7].position;
				go.AddComponent<Animator>();
				// Add resolves the script by name and returns null when the build lacks it; Set
				// and Get then return early through their null-conditional lookups, so each
				// missing script just leaves its links unset.
				Component stand = Add(go, "Stand", ("number", n), ("standName", stands[n - 1].name), ("buildingPrice", stands[n - 1].price), ("buildingTimeInSeconds", stands[n - 1].seconds));
				Component appearance = Add(go, "StandAppearance", ("stand", stand));
				// Stand and appearance point at each other: the appearance got its stand when it
				// was added, and the stand gets the appearance only now that it exists.
				Set(stand, "appearance", appearance);
				Set(appearance, "progressbar", Add(Child(go, "Progressbar", go.transform.position), "StandAndStorehouseProgressbar"));
				Set(appearance, "workerAnimation", Add(Child(go, "Worker", go.transform.position), "WorkerAnimation"));
				GameObject quickButtons = Child(go, "Quick buttons", go.transform.position);
				quickButtons.AddComponent<RectTransform>();
				// RawMaterial(n) finds the scene's raw material with the same number; if there is
				// none, Set skips the null and the field keeps its value.
				Set(appearance, "quickButtons", Add(quickButtons, "QuickButtons", ("rawMaterial", RawMaterial(n))));
				// The repair button: ten taps on it make the stand's one repair.
				if (Get(appearance, "repairButton") is GameObject repairButton && Add(repairButton, "RepairButton", ("stand", stand), ("Hits", 10)) is RepairButton repair)
					repairButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(repair.OnClick);
				// The lamp list is filled only when the appearance already holds a list; five
				// positions, 0 to 4, all at the stand's position.
				IList lamps = Get(appearance, "lampPositions") as IList;
				for (int i = 0; lamps != null && i <= 4; i++) lamps.Add(Child(go, "Lamp position " + i, go.transform.position));
			}
			Add(new GameObject("Production controller"), "ProductionController");
			Add(new GameObject("Production"), "Production");
			Add(Child(line, "Quality control", points[8]), "QualityControlStand");

			GameObject subassembly = new GameObject("Subassembly") { placeholder = true };
			subassembly.transform.SetParent(prefabs.transform, false);
			Component part = Add(subassembly, "Subassembly", ("speed", 2f));
			// The part gets all ten line waypoints, from its source at 0 to the exit at 9.
			Set(part, "waypoints", lineWaypoints);
			Set(part, "spritesFullCarUpgrade", Enumerable.Range(1, 7).Select(i => Resources.Load<Sprite>("Sprites/Subassembly/" + i)).ToList());
			// Gives one flag per upgrade sprite: i > 1 yields false for the first and true for the
			// other six.
			Set(part, "flipXFullCarUpgrade", Enumerable.Range(1, 7).Select(i => i > 1).ToList());
			// Five sprites for a skipped stand, one for each stand in order.
			Set(part, "spritesWhenStandWasSkipped", Enumerable.Range(1, 5).Select(i => Resources.Load<Sprite>("Sprites/Subassembly/skipped " + i)).ToList());
			Add(new GameObject("Subassemblies"), "Subassemblies", ("subassemblyPrefab", part), ("subassembliesContainer", line));

			BuildParking(prefabs);
			Add(new GameObject("Car seller"), "CarSeller");
			Add(new GameObject("Earnings animator"), "EarningsAnimatorManager");
		}

		/// <summary>
		/// The car park: the roads from "init" to the spots and on to "away" (the names RoutesTracer walks),
		/// 34 spots above ground and the underground one.
		/// </summary>
		static void BuildParking(GameObject prefabs)
		{
			GameObject parking = new GameObject("Parking");
			parking.transform.position = new Vector3(14, 0);
			List<string> roads = new List<string> { "init", "pass", "entrance" };
			for (int i = 0; i <= 23; i++) roads.Add("waypoint" + i.ToString().PadLeft(2, '0'));
			// The road names number 41: three at the start, waypoint00 to waypoint23 (PadLeft
			// keeps two digits), and fourteen more.
			roads.AddRange(new[] { "exit", "halfway_exit", "away", "underground_turn_1", "underground_turn_2", "underground_turn_2_0", "underground_turn_2_1",
				"underground_turn_2_2", "underground_turn_3", "underground_turn_4", "underground_turn_5", "underground_turn_5_1", "underground_turn_6", "underground_turn_7" });
			List<Component> waypoints = new List<Component>();
			Component away = null;
			for (int i = 0; i < roads.Count; i++)
			{
				// Lays the roads out twelve to a row, 0.3 apart; e.g. i = 13 lands at (14.3, 2.3),
				// and its sortingIndex is its place in the name list.
				Component w = Add(Child(parking, roads[i], new Vector3(14 + i % 12 * 0.3f, 2 + i / 12 * 0.3f)), "Waypoint", ("id", roads[i]), ("sortingIndex", i));
				// "away" is handed to the driver on its own, so the waypoints list holds the other
				// 40.
				if (roads[i] == "away") away = w; else waypoints.Add(w);
			}
			List<Component> spots = new List<Component>();
			for (int n = 1; n <= 34; n++)
			{
				string id = "parkingSpot" + n.ToString().PadLeft(2, '0');
				// Seventeen spots to a row in two rows; e.g. n = 18 gives parkingSpot18 at (14,
				// 0.7).
				spots.Add(Add(Child(parking, id, new Vector3(14 + (n - 1) % 17 * 0.3f, 1 - (n - 1) / 17 * 0.3f)), "Waypoint", ("id", id), ("isParkingSpot", true), ("sortingIndex", n)));
			}
			Component underground = Add(Child(parking, "underground", new Vector3(30, 4)), "Waypoint", ("id", "underground"), ("isParkingSpot", true), ("isUndergroundParkingSpot", true));
			// Typed rebuilds each list as a list of the script's own type, since a List<Component>
			// is not an instance of the field's list type and Convert.ChangeType cannot turn one
			// into it.
			Add(new GameObject("Parking driver"), "ParkingDriver", ("awayWaypoint", away), ("undergroundParkingSpot", underground), ("parkingSpots", Typed(spots)), ("waypoints", Typed(waypoints)));
			Add(new GameObject("Routes tracer"), "RoutesTracer");

			GameObject car = new GameObject("Parking car") { placeholder = true };
			car.transform.SetParent(prefabs.transform, false);
			Add(car, "ParkingCar");
			GameObject cars = Child(parking, "Cars", parking.transform.position);
			Component park = Add(parking, "Parking", ("carPrefab", car), ("carsContainer", cars));
			Component appearance = Add(Child(parking, "Appearance", parking.transform.position), "ParkingAppearance", ("parking", park));
			Set(appearance, "progressbar", Add(Child(parking, "Sale progressbar", parking.transform.position), "ParkingProgressbar"));
			// Parking and its appearance are linked both ways, like the stands.
			Set(park, "appearance", appearance);
		}

		static Component RawMaterial(int number)
		{
			Type type = Scenes.Script("RawMaterial");
			// Compares the raw material's public number field with the stand number by boxed
			// equality; the first match wins.
			return type == null ? null : UnityEngine.Object.FindObjectsOfType(type).Cast<Component>()
				.FirstOrDefault(r => Equals(type.GetField("number")?.GetValue(r), number));
		}

		static GameObject Child(GameObject parent, string name, Vector3 position)
		{
			GameObject go = new GameObject(name);
			go.transform.SetParent(parent.transform, false);
			// Set after parenting, so every position given is in world space whatever the parent's
			// place.
			go.transform.position = position;
			return go;
		}

		/// <summary>A list of the scripts as the field's own list type (List&lt;Waypoint&gt; …).</summary>
		static object Typed(List<Component> items)
		{
			// An empty list, or a null first item, gives null so Set leaves the field alone; the
			// element type comes from the first item's runtime type.
			if (items.Count == 0 || items[0] == null) return null;
			IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(items[0].GetType()));
			foreach (Component c in items) list.Add(c);
			return list;
		}

		static Component Add(GameObject go, string script, params (string field, object value)[] values)
		{
			Type type = Scenes.Script(script);
			if (type == null) return null;
			Component c = go.AddComponent(type);
			foreach (var (field, value) in values) Set(c, field, value);
			return c;
		}

		static object Get(Component c, string field)
		{
			return c?.GetType().GetField(field, Fields)?.GetValue(c);
		}

		static void Set(Component c, string field, object value)
		{
			FieldInfo f = c?.GetType().GetField(field, Fields);
			// Null values are skipped.
			if (f == null || value == null) return;
			// A Unity object that compares false is skipped too.
			if (value is UnityEngine.Object o && !o) return;
			// A value of the field's type is stored as is; otherwise it is converted, e.g. the
			// long price 1000 becomes int 1000 for an int field.
			f.SetValue(c, f.FieldType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, f.FieldType));
		}
	}
}
