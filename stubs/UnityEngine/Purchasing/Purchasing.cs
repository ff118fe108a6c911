// Stand-in for Unity IAP, UnityEngine.Purchasing (plain stand-in: the store initialises, every purchase fails as unpaid).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }

    public enum PurchaseProcessingResult { Complete }

    public enum InitializationFailureReason { }

    public enum PurchaseFailureReason { PaymentDeclined }

    public interface IPurchasingModule { }

    public interface IStoreExtension { }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        // Only a test may set this; while false every purchase fails as unpaid.
        public static bool TestPurchaseSucceeds;

        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public static class AppleAppStore { public const string Name = "AppleAppStore"; }

    public static class GooglePlay { public const string Name = "GooglePlay"; }

    public class IDs : IEnumerable
    {
        List<string> ids = new List<string>();

        public void Add(string id, params string[] stores) { ids.Add(id); }

        public IEnumerator GetEnumerator() { return ids.GetEnumerator(); }
    }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public string storeSpecificId { get; private set; }

        public ProductDefinition(string id, string storeSpecificId)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }
        public bool availableToPurchase { get { return true; } }

        public Product(ProductDefinition definition) { this.definition = definition; }
    }

    public class ProductCollection
    {
        internal List<Product> all = new List<Product>();

        public Product WithID(string id) { return all.Find(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }

        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
    }

    public class ConfigurationBuilder
    {
        internal ProductCollection products = new ProductCollection();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            // The store-specific id is always set to the product id, and storeIDs is ignored, so
            // per-store ids never reach the product.
            products.all.Add(new Product(new ProductDefinition(id, id)));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store store = new Store { listener = listener, products = builder.products };
            // OnInitialized is called at once, inside Initialize, whereas Unity IAP calls it
            // later.
            listener.OnInitialized(store, store);
        }

        class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            public IStoreListener listener;
            public ProductCollection products { get; set; }

            public void InitiatePurchase(Product product)
            {
                if (StandardPurchasingModule.TestPurchaseSucceeds) listener.ProcessPurchase(new PurchaseEventArgs(product));
                else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }

            public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

            /// <summary>
            /// This always reports success and replays no purchases.
            /// </summary>
            public void RestoreTransactions(Action<bool> callback) { callback(true); }
        }
    }
}
