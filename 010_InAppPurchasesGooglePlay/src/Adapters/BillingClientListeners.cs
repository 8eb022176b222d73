/*
 * Bridges the BillingClient's Java callback interfaces to .NET events: each callback simply raises
 * its matching event, and the purchase listener bundles its two arguments into one
 * BillingClientResult. Deriving from Java.Lang.Object lets these instances be handed to the
 * Java-side client.
 */
using Android.BillingClient.Api;
using Java.Lang;
using System;
using System.Collections.Generic;

namespace InAppPurchases.GooglePlay.Adapters
{
    using Purchase = global::Android.BillingClient.Api.Purchase;

    internal class BillingClientStateListener : Java.Lang.Object, IBillingClientStateListener
    {
        /// <summary>
        /// The events start with no-op handlers, so raising them never needs a null check, even
        /// with no subscribers.
        /// </summary>
        public event Action BillingServiceDisconnected = () => { };
        public event Action<BillingResult> BillingSetupFinished = billingResult => { };

        public void OnBillingServiceDisconnected()
        {
            BillingServiceDisconnected();
        }

        public void OnBillingSetupFinished(BillingResult billingResult)
        {
            BillingSetupFinished(billingResult);
        }
    }

    internal class PurchaseUpdatedListener : Java.Lang.Object, IPurchasesUpdatedListener
    {
        public event Action<BillingClientResult> PurchaseUpdated = billingResult => { };

        public void OnPurchasesUpdated(BillingResult billingResult, IList<Purchase> purchaseList)
        {
            PurchaseUpdated(new BillingClientResult(billingResult, purchaseList));
        }
    }
}
