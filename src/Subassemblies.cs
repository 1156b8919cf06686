using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The parts on the production line: the first stand takes a new one from here, and the parts of
/// the save are put back on their waypoints. Its saved state is the player's subassembliesData.
/// </summary>
public class Subassemblies : Singleton<Subassemblies>
{
    public Subassembly subassemblyPrefab;
    public GameObject subassembliesContainer;

    [HideInInspector]
    public SubassembliesData data = new SubassembliesData();

    /// <summary>
    /// The number given to the last part made (Subassembly.ID).
    /// </summary>
    [HideInInspector]
    public int Index;

    /// <summary>
    /// The parts now on the line; set, it makes their data the saved parts.
    /// </summary>
    public List<Subassembly> SubassemblyList
    {
        get { return subassembliesContainer.GetComponentsInChildren<Subassembly>().ToList(); }
        set { data.subassemblies = value.Select(x => x.data).ToList(); }
    }

    void Start()
    {
        data = Singleton<Player>.Instance.subassembliesData;
        foreach (SubassemblyData saved in data.subassemblies.ToList())
        {
            ReCreateSubassembly(saved);
        }
    }

    public void CreateSubassembly()
    {
        SubassemblyData subassemblyData = new SubassemblyData();
        subassemblyData.carInformation = Singleton<Production>.Instance.currentlyManufacturedCar;
        data.subassemblies.Add(subassemblyData);
        Subassembly subassembly = Instantiate(subassemblyPrefab, subassembliesContainer.transform);
        subassembly.data = subassemblyData;
        subassembly.ID = ++Index;
        subassembly.transform.position = subassembly.waypoints[0].position;
        subassembly.MoveToNextWaypoint(false);
    }

    public IEnumerator ContinueBuildingOfSubassembly(float delay)
    {
        yield return new WaitForSeconds(delay);
        Singleton<ProductionController>.Instance.GetStand(1).NextSubassembly();
    }

    /// <summary>
    /// A part of the OLD local save (SerializableSubassembly) made again and sent on its way.
    /// </summary>
    public Subassembly ReCreateSubassemblyFrom(SerializableSubassembly saved)
    {
        Subassembly subassembly = Instantiate(subassemblyPrefab, subassembliesContainer.transform);
        saved.UpdateSubassemblyData(subassembly);
        return subassembly;
    }

    public void DestroySubassembly(Subassembly subassembly)
    {
        data.subassemblies.Remove(subassembly.data);
        Singleton<Player>.Instance.SaveSubassemblies(data);
        Destroy(subassembly.gameObject);
    }

    /// <summary>
    /// A saved part keeps its car's levels; one on its way starts again from the waypoint before.
    /// </summary>
    void ReCreateSubassembly(SubassemblyData saved)
    {
        CarInformation carInformation = Singleton<Production>.Instance.cars.First(x => x.id == saved.carInformation.id);
        saved.carInformation = carInformation;
        Subassembly subassembly = Instantiate(subassemblyPrefab, subassembliesContainer.transform);
        subassembly.data = saved;
        if (saved.state == SubassemblyState.Moving || saved.skipRestOfStands || saved.targetWaypoint == 0)
        {
            subassembly.transform.position = subassembly.waypoints[Mathf.Max(0, saved.targetWaypoint - 1)].position;
            saved.targetWaypoint = Mathf.Max(0, saved.targetWaypoint - 1);
            subassembly.MoveToNextWaypoint(false);
        }
        else if (saved.targetWaypoint == 8)
        {
            subassembly.transform.position = subassembly.waypoints[saved.targetWaypoint].position;
            StartCoroutine(Singleton<QualityControlStand>.Instance.StartWork(subassembly));
        }
        else
        {
            subassembly.transform.position = subassembly.waypoints[saved.targetWaypoint].position;
            subassembly.GetStand().subassembly = subassembly;
        }
    }
}
