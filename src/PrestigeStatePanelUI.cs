/*
 * Holds references to three city-row prefabs for the prestige panel and can hide all three
 * template objects with one call.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class PrestigeStatePanelUI : MonoBehaviour {

    public UnlockedCityUI unlockedCityUIPrefab;
    public UnlockingCityUI unlockingCityUIPrefab;
    public LockedCityUI lockedCityUIPrefab;

    /// <summary>
    /// Deactivates each prefab's GameObject in turn, so a missing reference stops the method before
    /// the later ones are hidden.
    /// </summary>
    public void DisablePrefabs() {
        unlockedCityUIPrefab.gameObject.SetActive(false);
        unlockingCityUIPrefab.gameObject.SetActive(false);
        lockedCityUIPrefab.gameObject.SetActive(false);
    }
}
