/*
 * Groups the raw materials panel's widgets: a list of box views, an away-time label, arrows and
 * two purchase buttons, with no logic here.
 */
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class RawMaterialsPanelUI : MonoBehaviour
{
    public List<BoxUI> boxes;

    public TextMeshProUGUI maxAwayTime;
    public GameObject arrows;

    public Button buySecondBoxButton;

    /// <summary>
    /// A Unity Purchasing IAP button, unlike the plain Button above.
    /// </summary>
    public IAPButton buyAllBoxesButton;
}
