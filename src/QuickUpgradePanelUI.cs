/*
 * Holds scene references for the quick-upgrade panel and maps an era number to the container
 * prefab for that era.
 */
using System;
using DG.Tweening;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class QuickUpgradePanelUI : MonoBehaviour
{
    public Button        piggybank;
    public TextMeshProUGUI piggybankText;
    public GameObject eraContainer3UpgradesPrefab;
    public GameObject eraContainer4UpgradesPrefab;
    public GameObject eraContainer5UpgradesPrefab;
    public GameObject eraContainer6UpgradesPrefab;
    public GameObject eraContainersParent;
    public ScrollRect scrollRect;
    public GameObject safe;

    /// <summary>
    /// Only eras 3 to 6 have a prefab; any other era throws, so callers must stay in that range.
    /// </summary>
    public GameObject GetEraContainer(int era)
    {
        switch (era)
        {
            case 3:
                return eraContainer3UpgradesPrefab;
            case 4:
                return eraContainer4UpgradesPrefab;
            case 5:
                return eraContainer5UpgradesPrefab;
            case 6:
                return eraContainer6UpgradesPrefab;
            default:
                throw new System.Exception("Correct era container was not found.");
        }
    }
    
}
