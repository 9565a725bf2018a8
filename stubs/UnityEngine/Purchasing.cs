// Stand-in for Unity IAP (the Google store): a purchase answers on the next frame, unpaid, unless a
// test has set NextPurchasePrice, which makes that one purchase paid, its product carrying that price.
using System;

namespace UnityEngine.Purchasing
{
    public sealed class Product
    {
        public string id { get; internal set; }
        public string receipt { get; internal set; }
        public ProductMetadata metadata { get; internal set; }
    }

    public sealed class ProductMetadata
    {
        public decimal localizedPrice { get; internal set; }
    }

    public interface IStoreListener
    {
        void OnPurchased(Product product);
        void OnPurchaseFailed(Product product, string reason);
    }

    public static class Store
    {
        // Set only by a test: the next purchase is paid at this price; it goes back to null at that purchase.
        public static decimal? NextPurchasePrice;

        public static void InitiatePurchase(string productId, IStoreListener listener)
        {
            decimal? price = NextPurchasePrice;
            NextPurchasePrice = null;
            bool paid = price != null;
            var product = new Product { id = productId, receipt = paid ? "receipt:" + productId : null,
                metadata = new ProductMetadata { localizedPrice = price ?? 0 } };
            Console.WriteLine($"store: InitiatePurchase({productId}) {(paid ? "paid" : "unpaid")}");
            EngineLoop.NextFrame(() =>
            {
                if (paid) listener.OnPurchased(product);
                else listener.OnPurchaseFailed(product, "unpaid");
            });
        }
    }
}
