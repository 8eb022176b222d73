// Stand-in for Google Play Billing's client (Android.BillingClient.Api.BillingClient, its Builder and FeatureType):
// it connects to the Play billing service stand-in (PlayBillingStandIn) and answers from it; results and listener
// callbacks come on the main thread, as on Android.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;

namespace Android.BillingClient.Api
{
    public class BillingClient : Java.Lang.Object
    {
        private readonly IPurchasesUpdatedListener _purchasesUpdatedListener;
        private IBillingClientStateListener _stateListener;
        private volatile bool _ready;

        private BillingClient(IPurchasesUpdatedListener purchasesUpdatedListener)
        {
            _purchasesUpdatedListener = purchasesUpdatedListener;
        }

        public static Builder NewBuilder(Context context) => new Builder(context);

        /// <summary>Whether the client is connected to the billing service.</summary>
        public virtual bool IsReady => _ready;

        /// <summary>Connects to the billing service; the listener hears the outcome on the main thread.</summary>
        public virtual void StartConnection(IBillingClientStateListener listener)
        {
            _stateListener = listener;
            OnMainThread(() =>
            {
                // The setup answer comes from PlayBillingStandIn.SetupResponse, so a test can make
                // connecting fail with any response code.
                var result = PlayBillingStandIn.Connect(this);
                _ready = result.ResponseCode == BillingResponseCode.Ok;
                listener.OnBillingSetupFinished(result);
            });
        }

        public virtual void EndConnection()
        {
            _ready = false;
            _stateListener = null;
            PlayBillingStandIn.Disconnect(this);
        }

        public virtual BillingResult IsFeatureSupported(string feature) =>
            _ready ? PlayBillingStandIn.IsFeatureSupported(feature) : Disconnected();

        /// <summary>
        /// Shows Play's purchase dialog for the product. The return value says whether the dialog opened; the
        /// purchase's outcome (or the reason it did not open) reaches the purchases-updated listener.
        /// </summary>
        public virtual BillingResult LaunchBillingFlow(Activity activity, BillingFlowParams billingFlowParams)
        {
            if (!_ready)
            {
                var disconnected = Disconnected();
                OnMainThread(() => _purchasesUpdatedListener.OnPurchasesUpdated(disconnected, null));
                return disconnected;
            }
            var details = billingFlowParams.SkuDetails;
            var launched = new BillingResult(BillingResponseCode.Ok, string.Empty);
            // The activity is not used here: no screen opens, and the player's answer comes from
            // PlayBillingStandIn.PurchaseDialog, run on the main thread.
            OnMainThread(() =>
            {
                var outcome = PlayBillingStandIn.PurchaseDialog(details.Sku, details.Type);
                _purchasesUpdatedListener.OnPurchasesUpdated(outcome.Item1, outcome.Item2);
            });
            return launched;
        }

        public virtual Purchase.PurchasesResult QueryPurchases(string skuType) =>
            _ready
                ? new Purchase.PurchasesResult(new BillingResult(BillingResponseCode.Ok, string.Empty), PlayBillingStandIn.OwnedPurchasesOf(skuType))
                : new Purchase.PurchasesResult(Disconnected(), null);

        public virtual Task<ConsumeResult> ConsumeAsync(ConsumeParams consumeParams) =>
            Answer(() => new ConsumeResult(_ready ? PlayBillingStandIn.Consume(consumeParams.PurchaseToken) : Disconnected(), consumeParams.PurchaseToken));

        public virtual Task<BillingResult> AcknowledgePurchaseAsync(AcknowledgePurchaseParams acknowledgePurchaseParams) =>
            Answer(() => _ready ? PlayBillingStandIn.Acknowledge(acknowledgePurchaseParams.PurchaseToken) : Disconnected());

        public virtual Task<QuerySkuDetailsResult> QuerySkuDetailsAsync(SkuDetailsParams skuDetailsParams) =>
            Answer(() => _ready
                ? new QuerySkuDetailsResult(new BillingResult(BillingResponseCode.Ok, string.Empty),
                    PlayBillingStandIn.Details(skuDetailsParams.SkusList, skuDetailsParams.SkuType))
                : new QuerySkuDetailsResult(Disconnected(), null));

        /// <summary>The billing service dropped this client's connection.</summary>
        internal void OnServiceDisconnected()
        {
            var listener = _stateListener;
            _ready = false;
            if (listener != null)
                OnMainThread(listener.OnBillingServiceDisconnected);
        }

        private static BillingResult Disconnected() =>
            new BillingResult(BillingResponseCode.ServiceDisconnected, "Service connection is disconnected.");

        private static Task<T> Answer<T>(Func<T> answer)
        {
            var tcs = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            OnMainThread(() =>
            {
                try { tcs.SetResult(answer()); }
                catch (Exception e) { tcs.SetException(e); }
            });
            return tcs.Task;
        }

        /// <summary>
        /// When there is no main looper, this stub runs the action on a thread-pool thread instead
        /// of the main thread.
        /// </summary>
        private static void OnMainThread(Action action)
        {
            var looper = Looper.MainLooper;
            if (looper != null)
                looper.Post(action);
            else
                Task.Run(action);
        }

        /// <summary>
        /// Only Subscriptions is defined here; the library's FeatureType has further feature names.
        /// </summary>
        public static class FeatureType
        {
            public const string Subscriptions = "subscriptions";
        }

        public class Builder : Java.Lang.Object
        {
            /// <summary>
            /// Build only checks this context for null; this stub never uses it to bind to a
            /// billing service.
            /// </summary>
            private readonly Context _context;
            private IPurchasesUpdatedListener _listener;
            private bool _pendingPurchasesEnabled;

            internal Builder(Context context)
            {
                _context = context;
            }

            public virtual Builder SetListener(IPurchasesUpdatedListener listener)
            {
                _listener = listener;
                return this;
            }

            public virtual Builder EnablePendingPurchases()
            {
                _pendingPurchasesEnabled = true;
                return this;
            }

            public virtual BillingClient Build()
            {
                if (_context == null)
                    throw new Java.Lang.IllegalArgumentException("Please provide a valid Context.");
                if (_listener == null)
                    throw new Java.Lang.IllegalArgumentException("Please provide a valid listener for purchases updates.");
                if (!_pendingPurchasesEnabled)
                    throw new Java.Lang.IllegalArgumentException("Support for pending purchases must be enabled.");
                return new BillingClient(_listener);
            }
        }
    }
}
