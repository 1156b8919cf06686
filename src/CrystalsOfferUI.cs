/*
 * Inspector-serialized pair of a crystal amount label and its buy button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

[Serializable]
public struct CrystalsOfferUI
{
    public TextMeshProUGUI amountOfCrystals;
    public Button buy;
}
