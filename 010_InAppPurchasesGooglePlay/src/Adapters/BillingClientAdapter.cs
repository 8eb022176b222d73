/*
 * Wraps a Google Play BillingClient in task-returning methods. Consume, acknowledge and SKU-detail
 * calls go straight to the client's async methods. The blocking purchase query runs on a
 * thread-pool thread. LaunchBillingFlow turns the PurchaseUpdatedListener's event into a task that
 * completes for the launched SKU, so that task only finishes if this listener instance receives
 * the client's purchase updates.
 */
using Android.App;
using Android.BillingClient.Api;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using InAppPurchases.GooglePlay.Extension;
using InAppPurchases.GooglePlay.Model;

namespace InAppPurchases.GooglePlay.Adapters
{
    internal class BillingClientAdapter
    {
        private readonly Activity _activity;
        private readonly BillingClient _billingClient;
        private readonly PurchaseUpdatedListener _purchaseUpdatedListener;

        public BillingClientAdapter(Activity activity, BillingClient billingClient, PurchaseUpdatedListener purchaseUpdatedListener)
        {
            _activity = activity;
            _billingClient = billingClient;
            _purchaseUpdatedListener = purchaseUpdatedListener;
        }

        public Task<ConsumeResult> ConsumePurchase(string purchaseToken)
        {
            var consumeParams = ConsumeParams.NewBuilder().SetPurchaseToken(purchaseToken).Build();
            return _billingClient.ConsumeAsync(consumeParams);
        }

        public Task<BillingResult> AcknowledgePurchase(string purchaseToken)
        {
            var acknowledgePurchaseParams = AcknowledgePurchaseParams.NewBuilder()
                .SetPurchaseToken(purchaseToken).Build();
            return _billingClient.AcknowledgePurchaseAsync(acknowledgePurchaseParams);
        }

        public Task<QuerySkuDetailsResult> QuerySkuDetails(IList<string> skuList, ItemType type)
        {
            // The SKU type string sent is the ItemType member name, such as inapp or subs.
            var skuDetailsParams = SkuDetailsParams.NewBuilder().SetSkusList(skuList).SetType(type.ToString()).Build();
            return _billingClient.QuerySkuDetailsAsync(skuDetailsParams);
        }

        public Task<BillingClientResult> LaunchBillingFlow(SkuDetails skuDetails)
        {
            var flowParams = BillingFlowParams.NewBuilder().SetSkuDetails(skuDetails).Build();
            var tcs = new TaskCompletionSource<BillingClientResult>();
            // The handler subscribes before the flow is launched, so an update raised during or
            // right after the launch is not missed.
            _purchaseUpdatedListener.PurchaseUpdated += OnPurchaseUpdated;
            _billingClient.LaunchBillingFlow(_activity, flowParams);
            return tcs.Task;

            void OnPurchaseUpdated(BillingClientResult billingFlowResult)
            {
                var launchedForPurchase = skuDetails.Sku;
                // The task completes on the first update that either contains a purchase for the
                // launched SKU or carries a non-OK result. An OK update listing only other SKUs is
                // ignored and the handler stays subscribed; for example, after launching "gold",
                // an update with only "silver" is skipped.
                if (billingFlowResult.PurchaseList.Any(purchase => purchase.Sku == launchedForPurchase) ||
                    !billingFlowResult.BillingResult.IsOk())
                {
                    // Unsubscribing keeps this handler from reacting to later flows' updates.
                    // TrySetResult also tolerates a second call without throwing.
                    _purchaseUpdatedListener.PurchaseUpdated -= OnPurchaseUpdated;
                    tcs.TrySetResult(billingFlowResult);
                }
            }
        }

        public bool IsReadyAndInAppsSupported() => _billingClient.IsReady;

        public BillingResult IsFeatureSupported(string feature) => _billingClient.IsFeatureSupported(feature);

        public async Task<BillingClientResult> QueryPurchases(ItemType type)
        {
            global::Android.BillingClient.Api.Purchase.PurchasesResult result =
                await Task.Run(() => _billingClient.QueryPurchases(type.ToString())).ConfigureAwait(false);
            return new BillingClientResult(result.BillingResult, result.PurchasesList);
        }
    }
}
