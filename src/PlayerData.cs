/*
 * Groups stand, subassembly, parking, storehouse, final stand, buyer, production-line and cheat
 * state with two timestamps in one serializable object.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using System;

[System.Serializable]
class PlayerData
{

    public DateTime savedAt;
    public List<SerializableStand> stands;
    public SerializableSubassemblies subassemblies;
    public SerializableParking parking;
    public SerializableStorehouse storehouse;
    public SerializableFinalStand finalStand;
    public SerializableWholesaleBuyer wholesaleBuyer;
    public bool productionLineBuilt;
    public DateTime gameTime;

    public CheatingController cheatingController;

    /// <summary>
    /// Leaves every field at its default: null references, false, and DateTime.MinValue.
    /// </summary>
    public PlayerData()
    {
        
    }
}
