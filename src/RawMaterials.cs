/// <summary>
/// Drives the raw-materials panel. ShowPanel hands PanelManager the OnPanelOpened, OnPanelClosed
/// and UpdatePanel handlers, and these fill one container per built stand with its stock, buy price
/// and sell price, then wire the buttons. The chosen batch size lives in selectedAmount: the amount
/// buttons set it, and each material's prices, buys and sells read it, so every change asks
/// PanelManager to refresh the panel. The same panel sells offline-time boxes, whose state sits in
/// the player's saved raw-materials data and is turned into hours by GetMaxOfflineTimeInHours. A
/// bought material's index is queued in rawMaterialsToPulse so its amount pulses once on the next
/// redraw.
/// </summary>
public class RawMaterials : Singleton<RawMaterials> {
    /// <summary>
    /// Batch size for buying and selling; starts at 1 and is changed by the amount buttons, which
    /// take it from their names.
    /// </summary>
    private int selectedAmount = 1;
    private bool scrollToTop;
    private System.Collections.Generic.List<int> rawMaterialsToPulse = new System.Collections.Generic.List<int>();

    private void OnPanelOpened(UnityEngine.GameObject panelGO) {
        base.StartCoroutine(Singleton<PanelManager>.Instance.SetScrollRect(Panel.RawMaterials, panelGO.transform.Find("Scroll rect").GetComponent<UnityEngine.UI.ScrollRect>(), true, this.scrollToTop));
        // Reset right after use, so only the opening that follows ShowPanel(val, true) scrolls to
        // the top.
        this.scrollToTop = false;
        UpdateStorehouseCapacityAndSelectedAmount(panelGO);
        UpdateBoxes(panelGO);
        // Stands are shown in order up to the first one not yet built. That child gets its "Can't
        // buy or sell" face, and every child after it is destroyed, so one locked entry trails the
        // built ones.
        bool shouldDestroy = false;
        for (int i = 0; i < Singleton<ProductionController>.Instance.numberOfStands; i++) {
            // Object.Destroy takes effect at the end of the frame, so GetChild(i) still sees the
            // original children while this loop runs.
            UnityEngine.GameObject child = panelGO.transform.Find("Scroll rect/Mask/Content").GetChild(i).gameObject;
            if (shouldDestroy) {
                UnityEngine.Object.Destroy(child);
            } else {
                bool wasBuilt = Singleton<ProductionController>.Instance.stands[i].WasBuilt();
                if (wasBuilt) {
                    UnityEngine.GameObject container = child.transform.Find("Can buy or sell raw material").gameObject;
                    InformationInSellRawMaterialContainer(container, i);
                } else {
                    child.transform.Find("Can't buy or sell raw material").gameObject.SetActive(true);
                    shouldDestroy = true;
                }
            }
        }
    }
    private void UpdateInformationInRawMaterialsContainers(UnityEngine.GameObject panelGO) {
        for (int i = 0; i < Singleton<ProductionController>.Instance.numberOfStands; i++) {
            // Only built stands are redrawn. Containers are found by their 1-based name, "Raw
            // material container 1" for stand 0, which still works after the trailing children
            // were destroyed on opening.
            bool _flag = Singleton<ProductionController>.Instance.stands[i].WasBuilt();
            if (_flag) {
                UnityEngine.GameObject child = panelGO.transform.Find("Scroll rect/Mask/Content").Find("Raw material container " + (i + 1).ToString()).gameObject;
                UnityEngine.GameObject container = child.transform.Find("Can buy or sell raw material").gameObject;
                InformationInSellRawMaterialContainer(container, i);
            }
        }
    }
    private void UpdateStorehouseCapacityAndSelectedAmount(UnityEngine.GameObject panelGO) {
        panelGO.transform.Find("Storehouse capacity").GetComponent<TMPro.TextMeshProUGUI>().text = Singleton<Storehouse>.Instance.GetStorehouseCapacity();
        UnityEngine.GameObject selectedMaterialsContainer = panelGO.transform.Find("Choose the amount").gameObject;
        foreach (UnityEngine.Transform child in selectedMaterialsContainer.transform) {
            UnityEngine.UI.Button button = child.GetComponent<UnityEngine.UI.Button>();
            if (button != null) {
                // Each button's GameObject name is parsed as its amount, so a non-numeric name
                // makes Convert.ToInt32 throw. The button for the current amount is greyed out.
                int amount = System.Convert.ToInt32(button.gameObject.name);
                button.interactable = !(amount == this.selectedAmount);
                // This runs on every refresh, so old listeners are cleared first; otherwise one
                // click would fire a handler from each earlier redraw.
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(() => {
                    // amount is declared inside the loop, so each lambda keeps its own value.
                    this.selectedAmount = amount;
                    Singleton<PanelManager>.Instance.TryToRefreshInformationInPanel(Panel.RawMaterials);
                });
            }
        }
    }
    /// <summary>
    /// The boxes the player has, the time away they hold, the second box for money (the materials of one car
    /// at this screen's prices) and all boxes through the store.
    /// </summary>
    private void UpdateBoxes(UnityEngine.GameObject panelGO) {
        RawMaterialsPanelUI panelUI = panelGO.GetComponent<RawMaterialsPanelUI>();
        ShowBoxes(panelUI.boxes);
        panelUI.maxAwayTime.text = I2.Loc.LocalizationManager.GetTextTranslation("Maksymalny czas offline") + " " + GetMaxOfflineTimeInHours().ToString() + "h";
        panelUI.buySecondBoxButton.gameObject.SetActive(GetState() == RawMaterialBoxes.One);
        panelUI.buyAllBoxesButton.gameObject.SetActive(!AllBoxesWereBought());
        // Sums the buying price of GetMaterialsNeeded(n) units for materials numbered 1 to Count.
        // For example, three materials costing 40, 25 and 10 give 75. The total is captured by the
        // click handler, which subtracts exactly the figure shown at this redraw.
        int price = 0;
        for (int n = 1; n <= Singleton<Storehouse>.Instance.rawMaterials.Count; n++) {
            price += Singleton<Storehouse>.Instance.GetPriceForBuyingMaterials(n, Singleton<Storehouse>.Instance.GetMaterialsNeeded(n), false);
        }
        // The PayButton is added only the first time and reused afterwards; its type and price are
        // set again on each redraw.
        PayButton payButton = panelUI.buySecondBoxButton.GetComponent<PayButton>();
        if (payButton == null) {
            payButton = panelUI.buySecondBoxButton.gameObject.AddComponent<PayButton>();
        }
        payButton.SetTypeAndPrice(PayButtonType.Money, price);
        panelUI.buySecondBoxButton.onClick.RemoveAllListeners();
        panelUI.buySecondBoxButton.onClick.AddListener(() => {
            Player.SubtractMoney(price);
            // Moves the state to Two and saves it. The refresh then hides this button, because
            // GetState is no longer One.
            Singleton<Player>.Instance.rawMaterialsData.rawMaterialBoxes = RawMaterialBoxes.Two;
            Singleton<Player>.Instance.SaveRawMaterials(Singleton<Player>.Instance.rawMaterialsData);
            Singleton<PanelManager>.Instance.TryToRefreshInformationInPanel(Panel.RawMaterials);
        });
        panelUI.buyAllBoxesButton.onPurchaseComplete.RemoveAllListeners();
        // The store product goes to BuyAllBoxes, which sets the state to All. The refresh then
        // hides the store button.
        panelUI.buyAllBoxesButton.onPurchaseComplete.AddListener(product => {
            BuyAllBoxes(product);
            Singleton<PanelManager>.Instance.TryToRefreshInformationInPanel(Panel.RawMaterials);
        });
    }
    /// <summary>
    /// A box shows for each hour away the player's boxes hold.
    /// </summary>
    public void ShowBoxes(System.Collections.Generic.List<BoxUI> boxes) {
        // Box i is shown while i is below the offline hours. With All (10 hours), the first ten
        // boxes show and any later ones stay hidden.
        for (int i = 0; i < boxes.Count; i++) {
            boxes[i].gameObject.SetActive(i < GetMaxOfflineTimeInHours());
        }
    }
    private void UpdatePanel(UnityEngine.GameObject panelGO) {
        UpdateStorehouseCapacityAndSelectedAmount(panelGO);
        UpdateBoxes(panelGO);
        UpdateInformationInRawMaterialsContainers(panelGO);
    }
    private void OnPanelClosed(UnityEngine.GameObject panelGO) {
        Singleton<PanelManager>.Instance.TryToClosePanel(Panel.RawMaterials);
        ShowPanel(false);
    }
    /// <summary>
    /// The boxes of raw materials hold the line's work while the player is away: an hour a box, one box at first,
    /// a second one, then all ten (the store sells the last nine: the great offer and this screen's button).
    /// </summary>
    public int GetMaxOfflineTimeInHours() {
        RawMaterialBoxes boxes = Singleton<Player>.Instance.rawMaterialsData.rawMaterialBoxes;
        // All maps straight to 10 hours, and every other state gives its enum value plus one, so
        // the hours depend on the declared order of RawMaterialBoxes.
        return boxes == RawMaterialBoxes.All ? 10 : (int)boxes + 1;
    }
    public bool AllBoxesWereBought() {
        return Singleton<Player>.Instance.rawMaterialsData.rawMaterialBoxes == RawMaterialBoxes.All;
    }
    public RawMaterialBoxes GetState() {
        return Singleton<Player>.Instance.rawMaterialsData.rawMaterialBoxes;
    }
    /// <summary>
    /// A store purchase (the great offer's or this screen's): every box at once.
    /// </summary>
    public void BuyAllBoxes(UnityEngine.Purchasing.Product product) {
        // The product itself is not read: the state is overwritten to All and saved at once.
        Singleton<Player>.Instance.rawMaterialsData.rawMaterialBoxes = RawMaterialBoxes.All;
        Singleton<Player>.Instance.SaveRawMaterials(Singleton<Player>.Instance.rawMaterialsData);
    }
    public void ShowPanel(bool val, bool scrollToTop) {
        // Stored for OnPanelOpened, which reads it when PanelManager opens the panel.
        this.scrollToTop = scrollToTop;
        ShowPanel(val);
    }
    public void ShowPanel(bool val) {
        Singleton<PanelManager>.Instance.ShowPanel(base.gameObject, "Surowce", Background.Large, Panel.RawMaterials, val, Direction.Left, new UnityEngine.Events.UnityAction<UnityEngine.GameObject>(this.OnPanelOpened), new UnityEngine.Events.UnityAction<UnityEngine.GameObject>(this.OnPanelClosed), new UnityEngine.Events.UnityAction<UnityEngine.GameObject>(this.UpdatePanel), null, null, false, false);
        // Runs on both showing and hiding: the stand-building tutorial step is hidden, and the
        // raw-materials step is tried after a delay.
        Singleton<Tutorial>.Instance.TryToHide(TutorialStep.BuildingOfStand2);
        base.StartCoroutine(Singleton<Tutorial>.Instance.TryToShowWithDelay(TutorialStep.RawMaterials));
    }
    private void InformationInSellRawMaterialContainer(UnityEngine.GameObject rawMaterialContainer, int i) {
        rawMaterialContainer.SetActive(true);
        // The Storehouse list is indexed by the 0-based stand index i, while every Storehouse call
        // below takes the 1-based number i + 1.
        RawMaterial rm = Singleton<Storehouse>.Instance.rawMaterials[i];
        UnityEngine.GameObject quantity = rawMaterialContainer.transform.Find("Amount").gameObject;
        quantity.GetComponent<UnityEngine.UI.Text>().text = DisplayedAmount.GetDisplayedAmount((long)rm.quantity);
        // A buy click adds the index just before its refresh. Removing it here makes the pulse
        // play once rather than on every later redraw.
        if (this.rawMaterialsToPulse.Contains(i)) {
            this.rawMaterialsToPulse.Remove(i);
            base.StartCoroutine(Singleton<PanelManager>.Instance.StartPulseNotLoopAnimation(quantity.GetComponent<UnityEngine.Animator>()));
        }
        // The price of the current batch, fixed at this redraw and captured by the buy handler.
        // Changing the amount refreshes the panel and rebuilds the handler with a new price.
        int buyingPrice = Singleton<Storehouse>.Instance.GetPriceForBuyingMaterials(i + 1, this.selectedAmount, false);
        rawMaterialContainer.transform.Find("Information/Buying price").GetComponent<TMPro.TextMeshProUGUI>().text = DisplayedAmount.GetDisplayedAmount((long)buyingPrice) + Sprites.moneySprite;
        UnityEngine.UI.Button buyButton = rawMaterialContainer.transform.Find("Buttons/Buy").GetComponent<UnityEngine.UI.Button>();
        buyButton.onClick.RemoveAllListeners();
        buyButton.onClick.AddListener(() => {
            // i is this method's parameter, so each container's handlers keep their own stand.
            Singleton<Storehouse>.Instance.AddRawMaterialsToStand(i + 1, this.selectedAmount, buyingPrice);
            this.rawMaterialsToPulse.Add(i);
            Singleton<PanelManager>.Instance.TryToRefreshInformationInPanel(Panel.RawMaterials);
        });
        // When the storehouse lacks room for the batch, the buy button is disabled and gets no new
        // price. Otherwise its PayButton shows the money price.
        if (Singleton<Storehouse>.Instance.ThereIsEnoughCapacity(this.selectedAmount)) {
            PayButton payButton = buyButton.gameObject.GetComponent<PayButton>();
            if (payButton == null) {
                payButton = buyButton.gameObject.AddComponent<PayButton>();
            }
            payButton.SetTypeAndPrice(PayButtonType.Money, buyingPrice);
        } else {
            buyButton.interactable = false;
        }
        int sellingPrice = Singleton<Storehouse>.Instance.GetPriceForSelingMaterials(i + 1, this.selectedAmount);
        rawMaterialContainer.transform.Find("Information/Selling price").GetComponent<TMPro.TextMeshProUGUI>().text = DisplayedAmount.GetDisplayedAmount((long)sellingPrice) + Sprites.moneySprite;
        UnityEngine.UI.Button sellButton = rawMaterialContainer.transform.Find("Buttons/Sell").GetComponent<UnityEngine.UI.Button>();
        sellButton.onClick.RemoveAllListeners();
        sellButton.onClick.AddListener(() => {
            // Money is added first, then the batch is taken from the stand's stock.
            Player.AddMoney(sellingPrice);
            Singleton<Storehouse>.Instance.SubstractRawMaterialsFromStand(i + 1, this.selectedAmount);
            AnalyticsEvents.EventsManagerMethods.OnRawMaterialWasSold(this.selectedAmount);
        });
        // Selling needs at least a full batch in stock: with 5 units and an amount of 10, the
        // button is off.
        sellButton.interactable = this.selectedAmount <= rm.quantity;
    }
}
