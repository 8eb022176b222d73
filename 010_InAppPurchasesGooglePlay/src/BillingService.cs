/*
 * Sits between the public billing service and the connection and turns each request into two
 * steps: await a connected adapter, then forward the call. Initialize probes what the connected
 * client supports, collects the results as flags in Capabilities, and reports start, failure or
 * completion to the observer. Every other operation awaits GetClient, which may restart a dropped
 * connection, so a failed connection shows up as an exception from that await. Dispose is guarded
 * by a flag and disposes the connection once.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.App;
using Android.BillingClient.Api;

using InAppPurchases.GooglePlay.Adapters;
using InAppPurchases.GooglePlay.Extension;
using InAppPurchases.GooglePlay.Model;

using XLog;

namespace InAppPurchases.GooglePlay
{
    internal class BillingService : IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("BillingService");

        private readonly BillingClientConnection _billingClientConnection;
        private readonly IGooglePlayPurchaseObserver _purchaseObserver;
        private bool _disposed = false;
        
        public BillingService(Activity activity, IGooglePlayPurchaseObserver purchaseObserver)
        {
            _purchaseObserver = purchaseObserver;
            _billingClientConnection = new BillingClientConnection(activity);
        }
        
        public BillingServiceCapabilities Capabilities { get; private set; }

        public async Task<BillingServiceCapabilities> Initialize()
        {
            Log.Debug("BillingService: initialization...");
            // The flags are reset first so a failed or repeated initialization never keeps flags
            // from an earlier run.
            Capabilities = BillingServiceCapabilities.None;
            
            _purchaseObserver.OnInitStarted();
            
            BillingClientAdapter client;
            try {
                // Unlike the other operations, this await has no ConfigureAwait(false), so the
                // rest of the method resumes on the captured context if there is one.
                client = await GetClient();
            } catch (Exception e) {
                Log.Error("Failed to initialize BillingService connection. " + e.Message, e);
                // A connection failure is reported as OnInitFailed and returns None instead of
                // throwing; OnInitCompleted is then not called.
                _purchaseObserver.OnInitFailed();
                return Capabilities;
            }

            // The two probes are independent. For example, if in-app items are supported but
            // subscriptions are not, Capabilities ends as InApps only and initialization still
            // counts as completed.
            if (client.IsReadyAndInAppsSupported()) {
                Capabilities |= BillingServiceCapabilities.InApps;
            } else {
                Log.Error("Billing is not supported for type 'inapp'.");
            }

            string subscriptionFeature = BillingClient.FeatureType.Subscriptions;

            BillingResult billingResult = client.IsFeatureSupported(subscriptionFeature);
            
            if (billingResult.IsOk()) {
                Capabilities |= BillingServiceCapabilities.Subscriptions;
            } else {
                Log.Warn($"Billing is not supported for feature {subscriptionFeature}. " +
                    $"Response code = {billingResult.ResponseCode}, debug message = {billingResult.DebugMessage}");
            }

            // Completion is reported even when neither feature is supported, so callers must check
            // the returned flags.
            _purchaseObserver.OnInitCompleted();
            return Capabilities;
        }

        public async Task<BillingResult> AcknowledgePurchase(string purchaseToken)
        {
            Log.Info("AcknowledgePurchase(" + purchaseToken + ")");

            // If the connection attempt failed, its BillingClientException propagates from this
            // await; after Dispose the returned task faults with ObjectDisposedException.
            var client = await GetClient().ConfigureAwait(false);

            var result = await client.AcknowledgePurchase(purchaseToken).ConfigureAwait(false);
            return result;
        }

        public async Task<ConsumeResult> ConsumePurchase(string purchaseToken)
        {
            Log.Info("ConsumePurchase(" + purchaseToken + ")");

            var client = await GetClient().ConfigureAwait(false);

            var result = await client.ConsumePurchase(purchaseToken).ConfigureAwait(false);
            return result;
        }

        public async Task<BillingClientResult> QueryPurchases(ItemType type)
        {
            Log.Info($"QueryPurchases({type})");

            var client = await GetClient().ConfigureAwait(false);

            var result = await client.QueryPurchases(type).ConfigureAwait(false);
            return result;
        }
        
        public async Task<QuerySkuDetailsResult> QuerySkuDetails(IList<string> skuList, ItemType type)
        {
            Log.Info($"QuerySkuDetails({type})");

            var client = await GetClient().ConfigureAwait(false);

            var result = await client.QuerySkuDetails(skuList, type).ConfigureAwait(false);
            return result;
        }

        public async Task<BillingClientResult> LaunchBillingFlow(SkuDetails skuDetails)
        {
            Log.Info($"LaunchBillingFlow({skuDetails}) sku = {skuDetails.Sku}");

            var client = await GetClient().ConfigureAwait(false);

            var result = await client.LaunchBillingFlow(skuDetails).ConfigureAwait(false);
            return result;
        }

        public void Dispose() {
            // A second Dispose is ignored, so the connection is ended only once.
            if (_disposed) return;
            _disposed = true;

            _billingClientConnection.Dispose();
        }

        private Task<BillingClientAdapter> GetClient()
        {
            return _billingClientConnection.GetClient();
        }
    }
}
