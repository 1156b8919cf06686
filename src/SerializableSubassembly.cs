/*
 * Copies a Subassembly's identity, routing, position, upgrade, materials and production progress
 * into plain fields, and writes them back onto a live Subassembly. The constructor takes the
 * snapshot. Load restores the fields and refreshes the appearance. UpdateSubassemblyData restores
 * the same fields, then moves the object on along its waypoints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class SerializableSubassembly
{
  public int id;
  public SubassemblyState state;
  public int targetStandNumber;
  public int currentWaypoint;
  public int targetWaypoint;
  public Vector3 currentPosition;
  public int upgradeLevel;
  public int visibleSide;
  public Dictionary<int, int> usedMaterials;
  public int idealPoints;
  public float timeSpentForProduction;
  /// <summary>
  /// Holds the id of the subassembly's car information, which is looked up again among the
  /// Production singleton's cars when restoring.
  /// </summary>
  public int typ;

  public void Load(Subassembly subassembly)
  {
    subassembly.ID = id;
    subassembly.CurrentWaypoint = currentWaypoint;
    subassembly.TargetStandNumber = targetStandNumber;
    subassembly.data.targetWaypoint = targetWaypoint;
    subassembly.data.upgradeLevel = upgradeLevel;
    subassembly.VisibleSide = visibleSide;
    subassembly.data.idealPoints = idealPoints;
    // First throws if no car in Production has an id equal to typ.
    subassembly.data.carInformation = Singleton<Production>.Instance.cars.First(x => x.id == typ);
    subassembly.timeSpentForProduction = timeSpentForProduction;
    subassembly.UpdateSavedAppearanceFullUpgrade();
    subassembly.transform.position = currentPosition;
    subassembly.UsedMaterials = usedMaterials;
    subassembly.data.state = state;
    // Appearance is refreshed again after position, materials and state are applied, so the final
    // look reflects them.
    subassembly.UpdateSavedAppearanceFullUpgrade();
  }

  public void UpdateSubassemblyData(Subassembly subassembly)
  {
    subassembly.ID = id;
    subassembly.CurrentWaypoint = currentWaypoint;
    subassembly.TargetStandNumber = targetStandNumber;
    subassembly.data.targetWaypoint = targetWaypoint;
    subassembly.data.upgradeLevel = upgradeLevel;
    subassembly.VisibleSide = visibleSide;
    subassembly.data.idealPoints = idealPoints;
    subassembly.data.carInformation = Singleton<Production>.Instance.cars.First(x => x.id == typ);
    subassembly.timeSpentForProduction = timeSpentForProduction;
    subassembly.UpdateSavedAppearanceFullUpgrade();
    subassembly.transform.position = currentPosition;
    subassembly.UsedMaterials = usedMaterials;
    subassembly.data.state = state;
    // Unlike Load, there is no second appearance refresh; the subassembly instead continues to its
    // next waypoint.
    subassembly.MoveToNextWaypoint(false);
  }

  public SerializableSubassembly(Subassembly subassembly)
  {
    this.id = subassembly.ID;
    this.state = subassembly.state;
    this.targetStandNumber = subassembly.TargetStandNumber;
    this.currentWaypoint = subassembly.CurrentWaypoint;
    this.targetWaypoint = subassembly.data.targetWaypoint;
    this.currentPosition = subassembly.transform.position;
    this.upgradeLevel = subassembly.upgradeLevel;
    this.visibleSide = subassembly.VisibleSide;
    this.usedMaterials = subassembly.UsedMaterials;
    this.idealPoints = subassembly.idealPoints;
    this.timeSpentForProduction = subassembly.timeSpentForProduction;
    // Reads carInformation.id, so carInformation must be set before taking the snapshot.
    this.typ = subassembly.carInformation.id;
  }
}
