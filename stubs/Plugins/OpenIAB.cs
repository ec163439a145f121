// Stands in for the OnePF OpenIAB billing plug-in. There is no store here: every purchase answers
// failed/unpaid through purchaseFailedEvent. Only a test may make purchases succeed, by setting
// OpenIAB.TestPurchaseSucceeds itself.
using System;

namespace OnePF
{
    public class Purchase
    {
        public string Sku;
        public string DeveloperPayload;
    }

    public class Inventory
    {
    }

    public static class OpenIABEventManager
    {
        public static event Action<Inventory> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<Purchase> purchaseSucceededEvent;
        public static event Action<int, string> purchaseFailedEvent;
        public static event Action<Purchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void PurchaseSucceeded(Purchase purchase)
        {
            if (purchaseSucceededEvent != null)
                purchaseSucceededEvent(purchase);
        }

        internal static void PurchaseFailed(int errorCode, string message)
        {
            if (purchaseFailedEvent != null)
                purchaseFailedEvent(errorCode, message);
        }
    }

    public static class OpenIAB
    {
        // Test hook: only a test sets this; the program never does.
        public static bool TestPurchaseSucceeds;

        public static void purchaseProduct(string sku, string developerPayload)
        {
            if (TestPurchaseSucceeds)
                OpenIABEventManager.PurchaseSucceeded(new Purchase { Sku = sku, DeveloperPayload = developerPayload });
            else
                OpenIABEventManager.PurchaseFailed(3, "Billing unavailable: purchase of " + sku + " not paid");
        }
    }
}
