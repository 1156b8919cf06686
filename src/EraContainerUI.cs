/*
 * Component holding references to an era label and its quick-upgrade entries, with no behaviour of
 * its own.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;

public class EraContainerUI : MonoBehaviour {
    public TextMeshProUGUI era;
    /// <summary>
    /// Public, so Unity serializes it; nothing in this class fills or reads it.
    /// </summary>
    public List<QuickUpgradeUI> upgrades;
}
