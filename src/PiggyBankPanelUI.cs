using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Inspector references of the piggy bank panel.
/// </summary>
public class PiggyBankPanelUI : MonoBehaviour
{
    public TextMeshProUGUI amountOfCrystals;
    public IAPButton buy;
}
