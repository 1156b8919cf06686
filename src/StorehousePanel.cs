/*
 * Shows the storehouse window: it lists raw material views, lets the player pick a purchase
 * quantity, shows used versus maximum storage, and flashes red error messages. Show resets the
 * scroll, refreshes capacity and material views, then activates the panel; Close deactivates it
 * and raises an event. While enabled it listens to Storehouse and RawMaterial events, redrawing
 * one material view and the capacity text on changes and turning failure events into error text.
 * Error text is cleared by a single coroutine that waits until two seconds after the latest error,
 * with showErrorTimeStamp and isHidingInfo shared between showError and that coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StorehousePanel : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so it points to the most recently awoken panel.
    /// </summary>
    public static StorehousePanel instance;

    public Text capacityText;

    public List<Button> quantityButtons;

    public GameObject notBoughtMaterials;

    public List<RawMaterialView> rawMaterialViews;

    public Text infoText;
    /// <summary>
    /// Time.timeSinceLevelLoad of the latest error; HideInfoAfterTimeout measures its timeout from
    /// this value, so a newer error pushes back the clearing.
    /// </summary>
    private float showErrorTimeStamp = 0;
    private bool isHidingInfo;
    public CanvasGroup shopDrawerCG;

    /// <summary>
    /// Kept so UpdateMaterials and onRawMaterialChanged redraw views with the quantity last picked
    /// rather than a reset one.
    /// </summary>
    public int selectedQuantity = 1;

    public ScrollRect contents;

    void OnEnable() {
        EventManager.AddListener<int>("RawMaterial:changed", onRawMaterialChanged);
        EventManager.AddListener("Storehouse:upgradeCompleted", updateCapacity);
        EventManager.AddListener("Storehouse:notEnoughMoney", notEnoughMoney);
        EventManager.AddListener("Storehouse:notEnoughPlace", notEnoughPlace);
        EventManager.AddListener("Storehouse:notEnoughMaterialsToSell", notEnoughMaterialsToSell);
    }

    void OnDisable() {
        // Coroutines stop when the object is deactivated, so without resetting the flag here a
        // coroutine cut off mid-wait would leave isHidingInfo true and no later error text would
        // ever be cleared.
        infoText.text = string.Empty;
        isHidingInfo = false;
    }

    void Awake() {
        instance = this;
        shopDrawerCG.alpha = 0;
        Gra.abs.WczytajKomponentDlaWszystkichChild(shopDrawerCG.gameObject);
    }

    void notEnoughMoney() {
        showError(Tlumaczenia.instancja.Tlumaczenie("Nie masz wystarczającej ilości pieniędzy."));
    }

    void notEnoughMaterialsToSell() {
        showError(Tlumaczenia.instancja.Tlumaczenie("Nie masz wystarczającej ilości surowców do sprzedania."));
    }

    void notEnoughPlace() {
        showError(Tlumaczenia.instancja.Tlumaczenie("Nie masz wystarczająco miejsca w magazynie."));
    }

    void showError(string message) {
        infoText.text = message;
        infoText.color = Color.red;
        showErrorTimeStamp = Time.timeSinceLevelLoad;
        // A coroutine is started on each error, but only the first one keeps running while
        // isHidingInfo is set, and it rereads the timestamp on every check.
        StartCoroutine(HideInfoAfterTimeout(2.0f));
    }

    /// <summary>
    /// Wyswietla okno po nacisnieciu guzika obok sklepu w lewym gornym rogu ekranu.
    /// </summary>
    public void Show() {
        contents.verticalNormalizedPosition = 1f;
        updateCapacity();
        UpdateMaterials(true);
        gameObject.SetActive(true);
        ZmianyUstawienKamery.A.AktywnaKamera = false;
        // The drawer stays transparent until ZmienWygladScrollbar runs 0.25 seconds later and sets
        // its alpha to 1.
        shopDrawerCG.alpha = 0;
        Gra.abs.WczytajKomponentDlaWszystkichChild(shopDrawerCG.gameObject);
        Invoke("ZmienWygladScrollbar", 0.25f);

        Samouczek.Instance.WylaczSamouczek(2);
        Samouczek.Instance.WylaczSamouczek(5);
        Samouczek.Instance.WlaczOpisZakladki(0);
        StartCoroutine(AnimacjaOkien.B.Okno(gameObject.transform.GetChild(1).GetComponent<RectTransform>(), false));
    }

    public void Close() {
        AnimacjaOkien.B.A.enabled = true;
        gameObject.SetActive(false);
        // Raised on every close, whether or not anything was bought.
        EventManager.TriggerEvent("StorehousePanel:rawMaterialsBought");
        ZmianyUstawienKamery.A.AktywnaKamera = true;
    }

    public void QuantityButtonClick(int quantity) {
        selectedQuantity = quantity;

        foreach (RawMaterialView RMView in rawMaterialViews) {
            RMView.UpdateInformation(quantity);
        }

        foreach (Button quantityButton in quantityButtons) {
            // Disables only the button whose name matches the quantity: for quantity 5 the button
            // named "x5" becomes non-interactable and every other one is enabled.
            quantityButton.interactable = (quantityButton.name != ("x" + quantity));
        }
    }

    /// <summary>
    /// Uaktualnia zdjecia i napisy surowcow o te, ktore nie byly do tej pory kupowane.
    /// </summary>
    /// <param name="force"></param>
    public void UpdateMaterials(bool force = false) {
        // don't update it if it is not active, prevent from unnecessary updates
        if (!force && !gameObject.activeSelf) {
            return;
        }

        // Views whose material number is at most this count are shown: with 3, numbers 1 to 3
        // appear. The notice about not bought materials is hidden only when the count equals the
        // number of raw materials.
        int amount = Singleton<Storehouse>.Instance.unblockedRawMaterialsCount;

        // foreach material show or hide it (early game fix)
        foreach (RawMaterialView materialView in rawMaterialViews) {
            materialView.UpdateInformation(selectedQuantity);
            materialView.gameObject.SetActive(materialView.materialClass.number <= amount);
        }

        // if full, hide the notification about not bought materials
        notBoughtMaterials.SetActive(amount != Singleton<Storehouse>.Instance.rawMaterials.Count);
    }

    private void onRawMaterialChanged(int index) {
        if (!gameObject.activeSelf)
            return;

        // Event indexes start at 1, so index 1 redraws the first view in the list.
        rawMaterialViews[index - 1].UpdateInformation(selectedQuantity);
        updateCapacity();
    }

    /// <summary>
    /// Uaktualnia napis magazynu.
    /// </summary>
    private void updateCapacity() {
        // GetCapacityUsed sums the stock of every material anew on each call.
        Singleton<Storehouse>.Instance.GetCapacityUsed();
        int capacity = Singleton<Storehouse>.Instance.GetCapacityUsed();
        int maxCapacity = Singleton<Storehouse>.Instance.capacity + Bonusy.B.DodajUlepszenieMagazynu();
        capacityText.text = Tlumaczenia.instancja.Tlumaczenie("Pojemność magazynu:") + " " + capacity + "/" + maxCapacity;
    }

    private void ZmienWygladScrollbar() {
        // Moves the scroll a tiny step away from the top position set in Show.
        contents.verticalNormalizedPosition += 0.0001f;
        shopDrawerCG.alpha = 1f;
        Gra.abs.WczytajKomponentDlaWszystkichChild(shopDrawerCG.gameObject);
    }

    private IEnumerator HideInfoAfterTimeout(float timeout) {
        if (isHidingInfo) yield break;

        isHidingInfo = true;

        // Checked every half second against the latest timestamp: with an error at 10 s and
        // another at 11 s, the text is cleared at the first check from 13 s on, not at 12 s.
        while (Time.timeSinceLevelLoad < showErrorTimeStamp + timeout)
            yield return new WaitForSeconds(0.5f);

        infoText.text = string.Empty;
        isHidingInfo = false;
    }

    /// <summary>
    /// Zwraca referencje do obiektu interfejsu z jaki odpowiada surowcowi.
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public RawMaterialView GetRawMaterialByName(string name) {
        // Linear search returning the first view whose materialName equals the given name, or null
        // when none matches.
        foreach (RawMaterialView rawMaterial in rawMaterialViews) {
            if (rawMaterial.materialName == name)
                return rawMaterial;
        }
        return null;
    }
}
