/*
 * Sells six consumable crystal packs through Unity IAP and credits them to the game. Start
 * publishes the instance and registers the products; Unity IAP then calls OnInitialized, which
 * fills the price labels, and later calls ProcessPurchase, which maps the bought id to a crystal
 * amount passed to Gra.abs.AddCrystals. Kup is the entry point for buy buttons, and failed or
 * unrecognised purchases show errorPanel.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using System.Collections.Generic;

public class KupKrysztaly : MonoBehaviour, IStoreListener
{
	public static KupKrysztaly Instance;
	private IStoreController storeController;
	private IExtensionProvider extensionProvider;
	public GameObject panel;
	public GameObject errorPanel;
	public List<Text> priceTexts;

	private string crystals125Id = "krysztal125";
	private string crystals425Id = "425krysztal";
	private string crystals1000Id = "1000krysztal";
	private string crystals2500Id = "2500krysztal";
	private string crystals6000Id = "6000krysztal";
	private string crystals17500Id = "17500krysztal";

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		storeController = controller;
		extensionProvider = extensions;
		int index = -1;
		// priceTexts[0] gets the first product in products.all, the next label the next product,
		// and so on; fewer labels than products throws ArgumentOutOfRangeException.
		foreach (Product product in storeController.products.all)
		{
			index++;
			priceTexts[index].text = product.metadata.localizedPriceString + " " + product.metadata.isoCurrencyCode;
		}
	}

	public void OnInitializeFailed(InitializationFailureReason reason)
	{
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		if (string.Equals(args.purchasedProduct.definition.id, crystals125Id, StringComparison.Ordinal))
		{
			Gra.abs.AddCrystals(125);
		}
		else if (string.Equals(args.purchasedProduct.definition.id, crystals425Id, StringComparison.Ordinal))
		{
			Gra.abs.AddCrystals(425);
		}
		else if (string.Equals(args.purchasedProduct.definition.id, crystals1000Id, StringComparison.Ordinal))
		{
			Gra.abs.AddCrystals(1000);
		}
		else if (string.Equals(args.purchasedProduct.definition.id, crystals2500Id, StringComparison.Ordinal))
		{
			Gra.abs.AddCrystals(2500);
		}
		else if (string.Equals(args.purchasedProduct.definition.id, crystals6000Id, StringComparison.Ordinal))
		{
			Gra.abs.AddCrystals(6000);
		}
		else if (string.Equals(args.purchasedProduct.definition.id, crystals17500Id, StringComparison.Ordinal))
		{
			Gra.abs.AddCrystals(17500);
		}
		else
		{
			errorPanel.SetActive(true);
		}
		// Complete is returned for every id, including unrecognised ones, so the store finishes
		// the transaction whether or not crystals were added.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
	{
		errorPanel.SetActive(true);
	}

	private void InitializePurchasing()
	{
		if (IsInitialized())
		{
			return;
		}
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(crystals125Id, ProductType.Consumable);
		builder.AddProduct(crystals425Id, ProductType.Consumable);
		builder.AddProduct(crystals1000Id, ProductType.Consumable);
		builder.AddProduct(crystals2500Id, ProductType.Consumable);
		builder.AddProduct(crystals6000Id, ProductType.Consumable);
		builder.AddProduct(crystals17500Id, ProductType.Consumable);
		// Initialization is asynchronous; the result arrives later through OnInitialized or
		// OnInitializeFailed.
		UnityPurchasing.Initialize(this, builder);
	}

	public void Kup(string productId)
	{
		ZakupProdukt(productId);
	}

	private void ZakupProdukt(string productId)
	{
		// Before initialization has finished, the request is dropped silently and no error panel
		// appears.
		if (IsInitialized())
		{
			Product product = storeController.products.WithID(productId);
			if (product != null && product.availableToPurchase)
			{
				storeController.InitiatePurchase(product);
			}
			else
			{
				errorPanel.SetActive(true);
			}
		}
	}

	private bool IsInitialized()
	{
		// Both fields are only assigned together in OnInitialized, so either being null means the
		// store is not ready.
		return storeController != null && extensionProvider != null;
	}

	private void Start()
	{
		Instance = this;
		// storeController is still null on a first Start, so the products are registered once
		// here.
		if (storeController == null)
		{
			InitializePurchasing();
		}
	}
}
