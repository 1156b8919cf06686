// Stand-in for Unity IAP (UnityEngine.Purchasing): the store initializes, but every purchase answers unpaid
// (PaymentDeclined) and grants nothing; only a test's own call may set UnityPurchasing.paid.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }

	public enum PurchaseProcessingResult { Complete, Pending }

	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public class ProductDefinition
	{
		public string id { get; private set; }
		public ProductDefinition(string id) { this.id = id; }
	}

	public class ProductMetadata
	{
		public string localizedPriceString { get; private set; }
		public string isoCurrencyCode { get; private set; }
		public ProductMetadata(string localizedPriceString, string isoCurrencyCode) { this.localizedPriceString = localizedPriceString; this.isoCurrencyCode = isoCurrencyCode; }
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		public bool availableToPurchase { get; private set; }
		/// <summary>
		/// The price string and currency code are empty here; a real store fills them with the
		/// localized price.
		/// </summary>
		public Product(ProductDefinition definition) { this.definition = definition; metadata = new ProductMetadata("", ""); availableToPurchase = true; }
	}

	public class ProductCollection
	{
		readonly List<Product> products;
		public ProductCollection(IEnumerable<Product> products) { this.products = products.ToList(); }
		public Product[] all { get { return products.ToArray(); } }
		public Product WithID(string id) { return products.FirstOrDefault(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }
		public PurchaseEventArgs(Product product) { purchasedProduct = product; }
	}

	public interface IPurchasingModule { }

	public interface IExtensionProvider { }

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreListener
	{
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }
		/// <summary>
		/// The product type is ignored, so every product is handled the same way.
		/// </summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type) { products.Add(new ProductDefinition(id)); return this; }
	}

	public abstract class UnityPurchasing
	{
		/// <summary>Whether the store takes the payment. Off: every purchase is declined. Only a test sets it.</summary>
		public static bool paid;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			// Calls OnInitialized at once with every added product available, and never calls
			// OnInitializeFailed; Unity IAP answers later and can fail.
			listener.OnInitialized(new StoreController(listener, builder.products.Select(d => new Product(d))), new Extensions());
		}

		/// <summary>The store's answer to a purchase: the product when paid, otherwise the reason it failed.</summary>
		internal static bool Pay(Product product, out PurchaseFailureReason reason)
		{
			reason = PurchaseFailureReason.PaymentDeclined;
			return paid && product != null && product.availableToPurchase;
		}

		class Extensions : IExtensionProvider { }

		class StoreController : IStoreController
		{
			readonly IStoreListener listener;
			public ProductCollection products { get; private set; }
			public StoreController(IStoreListener listener, IEnumerable<Product> products) { this.listener = listener; this.products = new ProductCollection(products); }
			public void InitiatePurchase(Product product)
			{
				PurchaseFailureReason reason;
				// The result of ProcessPurchase is ignored, so returning Pending holds nothing
				// open, whereas Unity IAP keeps the purchase pending until it is confirmed.
				if (Pay(product, out reason)) listener.ProcessPurchase(new PurchaseEventArgs(product));
				else listener.OnPurchaseFailed(product, reason);
			}
		}
	}

	/// <summary>The codeless purchase button: a tap on the Button beside it buys productId.</summary>
	public class IAPButton : MonoBehaviour
	{
		[Serializable] public class OnPurchaseCompletedEvent : UnityEvent<Product> { }
		[Serializable] public class OnPurchaseFailedEvent : UnityEvent<Product, PurchaseFailureReason> { }

		public string productId;
		public OnPurchaseCompletedEvent onPurchaseComplete = new OnPurchaseCompletedEvent();
		public OnPurchaseFailedEvent onPurchaseFailed = new OnPurchaseFailedEvent();

		void Start()
		{
			UI.Button button = GetComponent<UI.Button>();
			if (button != null) button.onClick.AddListener(PurchaseProduct);
		}

		void PurchaseProduct()
		{
			// Each tap builds a new Product with empty metadata instead of taking the store's
			// product, and it works without any Initialize call.
			Product product = new Product(new ProductDefinition(productId));
			PurchaseFailureReason reason;
			if (UnityPurchasing.Pay(product, out reason)) onPurchaseComplete.Invoke(product);
			else onPurchaseFailed.Invoke(product, reason);
		}
	}
}
