// Stand-in for Unity IAP (the Google store): a purchase answers on the next frame, unpaid, unless a
// test has set NextPurchasePaid, which makes that one purchase paid.
using System;

namespace UnityEngine.Purchasing
{
    public sealed class Product
    {
        public string id { get; internal set; }
        public string receipt { get; internal set; }
    }

    public interface IStoreListener
    {
        void OnPurchased(Product product);
        void OnPurchaseFailed(Product product, string reason);
    }

    public static class Store
    {
        // Set only by a test: the next purchase is paid; it goes back to false at that purchase.
        public static bool NextPurchasePaid;

        public static void InitiatePurchase(string productId, IStoreListener listener)
        {
            bool paid = NextPurchasePaid;
            NextPurchasePaid = false;
            var product = new Product { id = productId, receipt = paid ? "receipt:" + productId : null };
            Console.WriteLine($"store: InitiatePurchase({productId}) {(paid ? "paid" : "unpaid")}");
            EngineLoop.NextFrame(() =>
            {
                if (paid) listener.OnPurchased(product);
                else listener.OnPurchaseFailed(product, "unpaid");
            });
        }
    }
}
