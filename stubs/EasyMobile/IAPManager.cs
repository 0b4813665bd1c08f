// Stand-in for EasyMobile's in-app purchases (billing service): no store catalogue, and every purchase is unpaid unless a test makes the store pay.
using System;
using StandIn;
using UnityEngine;

namespace EasyMobile
{
    public class IAPProduct
    {
        public string Name { get; internal set; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString;
    }

    public static class IAPManager
    {
        public static event Action<IAPProduct> PurchaseCompleted;

        public static event Action<IAPProduct> PurchaseFailed;

        static IAPManager()
        {
            Host.Cleared += () =>
            {
                PurchaseCompleted = null;
                PurchaseFailed = null;
                Store.Pays = false;
            };
        }

        public static void Purchase(string productName)
        {
            IAPProduct product = new IAPProduct { Name = productName };
            Debug.Log("Store " + productName + (Store.Pays ? " paid" : " unpaid"));
            if (Store.Pays)
            {
                PurchaseCompleted?.Invoke(product);
            }
            else
            {
                PurchaseFailed?.Invoke(product);
            }
        }

        public static ProductMetadata GetProductLocalizedData(string productName)
        {
            return null;
        }
    }
}

namespace StandIn
{
    public static class Store
    {
        public static bool Pays;
    }
}
