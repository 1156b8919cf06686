/*
 * Shows a panel of three quick-buy buttons for one raw material and pops it open with a
 * scale-and-spin animation. ShowUp resets the animation, and Update then advances it each frame.
 * The listeners added in Start refresh which buttons are enabled whenever materials, storehouse
 * capacity or coins change. A click buys that amount, hides the panel and raises the bought event.
 */
using UnityEngine;
using UnityEngine.UI;

public class StandQuickButtons : MonoBehaviour
{
    public RawMaterial rawMaterial;
    public Button standardValue;
    public Button dobleValue;
    public Button tripleValue;

    bool showUp = false;
    float precent = 0f;

    private void Start()
    {
        // event to change the buttons status
        EventManager.AddListener<int>("RawMaterial:changed", rawMaterialNumber => updateButtonsState());
        EventManager.AddListener("Storehouse:upgradeCompleted", updateButtonsState);
        EventManager.AddListener("StorehousePanel:rawMaterialsBought", updateButtonsState);
        EventManager.AddListener<long>("coinsAmountUpdated", coins => updateButtonsState());
    }

    private void Update()
    {
        if (!showUp)
        {
            return;
        }

        // At 350 per second the animation passes 100 in about 0.29 seconds.
        precent += Time.deltaTime * 350f;
        showUpPercent(precent);

        // The last frame usually overshoots 100, so this call sets the final scale and rotation
        // exactly.
        if (precent >= 100f)
        {
            showUpPercent(100f);
            showUp = false;
        }
    }

    private void ZmienSkale()
    {
        gameObject.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
    }

    public void OnClick(int amount)
    {
        Singleton<Tutorial>.Instance.TryToHide(TutorialStep.BuildingOfStand1);
        Singleton<Tutorial>.Instance.TryToHide(TutorialStep.RawMaterialAtStand);

        gameObject.SetActive(false);

        rawMaterial.Buy(null, amount);

        Singleton<Forklift>.Instance.TryToDrive();

        // The listener registered in Start also reacts to this event and refreshes the button
        // states.
        EventManager.TriggerEvent("StorehousePanel:rawMaterialsBought");
    }

    public void ShowUp()
    {
        gameObject.SetActive(true);
        // Called by method name, half a second later, after the animation has normally finished.
        Invoke("ZmienSkale", 0.5f);
        showUpPercent(0);

        precent = 0;
        updateButtonsState();

        showUp = true;
    }

    public void Wylacz()
    {
        gameObject.SetActive(false);
    }

    private void updateButtonsState()
    {
        int currentCapacity = Singleton<Storehouse>.Instance.GetCapacityLeft();
        long coins = (long)Singleton<Player>.Instance.money;
        int cost = rawMaterial.GetPrice();

        // For example, with price 3, 80 coins and capacity 50, triple is off (300 > 80), while
        // double (75) and standard are on.
        tripleValue.interactable = currentCapacity >= 100 && !(coins < cost * 100);
        dobleValue.interactable = currentCapacity >= 25 && !(coins < cost * 25);
        standardValue.interactable = currentCapacity >= 1 && !(coins < cost);
    }

    private void showUpPercent(float val) // 0 -> 100
    {
        float transformation = 0.01f * val;
        gameObject.transform.localScale = new Vector3(transformation, transformation);

        Vector3 rotation = gameObject.transform.localEulerAngles;
        // At 0 the panel has scale 0 and is turned 150 degrees, and at 100 it has scale 1 and is
        // upright.
        rotation.z = 150 - 1.5f * val;
        gameObject.transform.localEulerAngles = rotation;
    }
}
