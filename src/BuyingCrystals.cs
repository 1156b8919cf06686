/*
 * Sells consumable crystal packs through Unity IAP. Start maps crystal counts to store product
 * ids, registers each id and starts initialization. The listener callbacks then store the
 * controller and extensions, which Buy needs before it will start a purchase. When a purchase is
 * reported, its product id is mapped back to a crystal count, credited to the player and sent to
 * analytics.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using static UnityEngine.Purchasing.UnityPurchasing;

public class BuyingCrystals : Singleton<BuyingCrystals>,
    IStoreListener
{
    /// <summary>
    /// Flag indicating whether initialization of IAP (Unity) have failed
    /// </summary>
    [HideInInspector]
    public bool initializingOfIAPFailed = false;

    /// <summary>
    /// Unity reference to an IAP controller
    /// </summary>
    [HideInInspector]
    public IStoreController storeController;

    /// <summary>
    /// Unity reference to an IAP extensions
    /// </summary>
    private IExtensionProvider extensionProvider;

    /// <summary>
    /// Store product ids by number of crystals
    /// </summary>
    [HideInInspector]
    public Dictionary<int, string> products = new Dictionary<int, string>();

    /// <summary>
    /// Initializes IAP objects
    /// </summary>
    void Start()
    {
        List<int> ids = new List<int> { 125, 425, 1000, 2500, 6000, 17500 };
        // The first two counts use the prefix form and the rest the suffix form, so 125 becomes
        // "krysztal125" and 1000 becomes "1000krysztal".
        foreach (int id in ids)
            products.Add(id, id == ids.First() || id == ids[1] ? "krysztal" + id.ToString() : id.ToString() + "krysztal");
        // Products is filled before this check, so the id map exists even when initialization is
        // skipped.
        if (IsInitialized())
            return;
        var configurationBuilder = ConfigurationBuilder.Instance(
            StandardPurchasingModule.Instance());
        foreach (KeyValuePair<int, string> item in products)
            configurationBuilder.AddProduct(item.Value, ProductType.Consumable);
        // Initialization is asynchronous; its result arrives through OnInitialized or
        // OnInitializeFailed on this object.
        Initialize(this, configurationBuilder);
    }

    /// <summary>
    /// Checks if IAP objects are ready for sales
    /// </summary>
    /// <returns></returns>
    public bool IsInitialized()
    {
        // Both references are set only in OnInitialized, so they stay null until the store has
        // initialized successfully.
        return storeController != null && extensionProvider != null;
    }

    /// <summary>
    /// Prepares a purchase
    /// </summary>
    public void Buy(int id)
    {
        if (!IsInitialized())
            return;
        // The indexer throws if id is not one of the crystal counts registered in Start.
        Product product = storeController.products.WithID(products[id]);
        if (product == null)
            return;
        if (product.availableToPurchase)
            storeController.InitiatePurchase(product);
    }

    /// <summary>
    /// Called if purchase failed
    /// </summary>
    void IStoreListener.OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Singleton<BuyingCrystalsPanel>.Instance.OnPurchaseFailed();
    }

    /// <summary>
    /// Called if initialization failed
    /// </summary>
    void IStoreListener.OnInitializeFailed(InitializationFailureReason error)
    {
        initializingOfIAPFailed = true;
    }

    /// <summary>
    /// Called if initialization was successful
    /// </summary>
    void IStoreListener.OnInitialized(IStoreController controller,
        IExtensionProvider extensions)
    {
        storeController = controller;
        extensionProvider = extensions;
    }

    /// <summary>
    /// Called if product was bought
    /// </summary>
    PurchaseProcessingResult IStoreListener.ProcessPurchase(
        PurchaseEventArgs args)
    {
        string id = args.purchasedProduct.definition.id;
        // An id missing from the map yields the default pair, whose key 0 credits no crystals.
        int amount = products.FirstOrDefault(x => x.Value == id).Key;
        Player.AddCrystals(amount, AnalyticsEvents.SourceOfCrystalEarnings.Bought);
        // The flag is true when the bonuses panel is not visible.
        AnalyticsEvents.EventsManagerMethods.OnCrystalsWereBought(amount,
            !Singleton<PanelManager>.Instance.IsPanelVisible(Panel.Bonuses));
        // Complete tells Unity IAP the purchase is finished, so it is not reported again.
        return PurchaseProcessingResult.Complete;
    }
}
