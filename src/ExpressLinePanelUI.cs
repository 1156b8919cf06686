/*
 * Holds the watch-ad button that ExpressLinePanel wires to the ad flow.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExpressLinePanelUI : MonoBehaviour
{
    public Button watchAd;
}
