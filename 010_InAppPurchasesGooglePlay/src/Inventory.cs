using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Android.BillingClient.Api;
using InAppPurchases.GooglePlay.Model;

namespace InAppPurchases.GooglePlay
{
    /// <summary>
    /// Holds available <b>SkuDetails</b> directly queried from Google Play Market.
    /// </summary>
    public class Inventory
    {
        private readonly ConcurrentDictionary<string, SkuDetails> _inappDetails;
        private readonly ConcurrentDictionary<string, SkuDetails> _subsDetails;

        public Inventory()
        {
            _inappDetails = new ConcurrentDictionary<string, SkuDetails>();
            _subsDetails = new ConcurrentDictionary<string, SkuDetails>();
        }

        /// <summary>
        /// Returns the <b>SkuDetails</b> for all queried in-apps and subscriptions.
        /// </summary>
        public IReadOnlyDictionary<string, SkuDetails> GetSkuDetails()
        {
            var allDetails = new Dictionary<string, SkuDetails>(_inappDetails.Count + _subsDetails.Count);

            foreach (KeyValuePair<string, SkuDetails> details in _inappDetails)
            {
                allDetails[details.Key] = details.Value;
            }

            foreach (KeyValuePair<string, SkuDetails> details in _subsDetails)
            {
                allDetails[details.Key] = details.Value;
            }

            return allDetails;
        }

        /// <summary>
        /// Returns the <b>SkuDetails</b> for a given in-app purchase product or subscription.
        /// </summary>
        public SkuDetails GetSkuDetails(string productId, ItemType type)
        {
            GetItemCache(type).TryGetValue(productId, out var details);
            return details;
        }

        /// <summary>
        /// Returns <b>True</b> if <b>SkuDetails</b> for specified <see cref="ItemType"/> with specified productId queried from Google Play Market is available,
        /// otherwise returns <b>False</b>.
        /// </summary>
        /// <param name="productId">An Android style product id, e.g. "com.mycompany.app.inapp001".</param>
        public bool HasSkuDetails(string productId, ItemType type)
        {
            return GetItemCache(type).ContainsKey(productId);
        }

        /// <summary>
        /// Adds a new <b>SkuDetails</b> to the list of available SKU details in the inventory.
        /// </summary>
        public void SetSkuDetails(SkuDetails details, ItemType type)
        {
            GetItemCache(type)[details.Sku] = details;
        }

        private ConcurrentDictionary<string, SkuDetails> GetItemCache(ItemType type)
        {
            ConcurrentDictionary<string, SkuDetails> cache;
            switch (type)
            {
                case ItemType.inapp:
                    cache = _inappDetails;
                    break;
                case ItemType.subs:
                    cache = _subsDetails;
                    break;
                default:
                    throw new SkuDetailException($"Invalid item type {type}");
            }

            return cache;
        }
    }
}
