using System.Collections.Generic;
using UnityEngine;
using Debug = UnityEngine.Debug;

/// <summary>
/// Save data for bankruptcy state; fields keep their defaults when nothing was loaded.
/// </summary>
public class BankruptcyData
{
    //The same panel doesn't need to be shown if was loaded on next game session
    public bool panelWasShown = false;
    //BankruptPlayers which were not handled
    public List<BankruptPlayer> savedBankruptPlayers = new List<BankruptPlayer>();
}
