/*
 * Implements the generic purchase service on top of GooglePlayBillingService. Most operations
 * first resolve a product's SKU type through the ISkuTypeProvider and map it to a billing
 * ItemType. They then call the billing service and translate Android purchases into
 * GooglePlayPurchase objects. Purchase reports the billing exceptions it handles through the
 * returned object's Status and Error instead of throwing them. Fulfill consumes in-app products,
 * acknowledges subscriptions and reports the outcome to the IGooglePlayPurchaseObserver, while
 * Initialize shares a single initialization task among all callers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using InAppPurchases.GooglePlay.Exceptions;
using InAppPurchases.GooglePlay.Extension;
using InAppPurchases.GooglePlay.Model;

namespace InAppPurchases.GooglePlay
{
    public class GooglePlayPurchaseService<TExtra> : IPurchaseService<GooglePlayPurchase, TExtra>
        where TExtra : class, new()
    {
        private readonly GooglePlayBillingService _billingService;
        private readonly IGooglePlayPurchaseObserver _purchaseObserver;
        private readonly ISkuTypeProvider _skuTypeProvider;
        /// <summary>
        /// Set at most once, under the lock in Initialize; every later caller awaits this same
        /// task.
        /// </summary>
        private Task<BillingServiceCapabilities> _initializationTask;

        /// <summary>
        /// Both events start with no-op handlers, so raising them needs no null check.
        /// </summary>
        public event Action<GooglePlayPurchase> PurchaseRestored = purchase => { };
        public event Action<string> PurchaseRequested = productName => { };

        public GooglePlayPurchaseService(GooglePlayBillingService billingService,
            ISkuTypeProvider skuTypeProvider,
            IGooglePlayPurchaseObserver purchaseObserver)
        {
            _billingService = billingService;
            _skuTypeProvider = skuTypeProvider;
            _purchaseObserver = purchaseObserver;
        }

        public PurchaseType PurchaseType => PurchaseType.Inapp;

        public bool CanMakePayments => true;

        public bool AreSubscriptionsSupported => true;

        /// <inheritdoc />
        public async Task<bool> Initialize()
        {
            try
            {
                lock (this)
                {
                    // The lock ensures that concurrent first calls start the billing service's
                    // initialization only once. A faulted task stays cached, so later calls
                    // rethrow it, land in the catch and also return false.
                    _initializationTask = _initializationTask ?? _billingService.Initialize();
                }

                var capabilities = await _initializationTask.ConfigureAwait(false);
                // Success requires the InApps flag; subscription support alone yields false.
                return capabilities.HasFlag(BillingServiceCapabilities.InApps);
            }
            catch (Exception e)
            {
                Log.Error("Billing service initialization failed: ", e);
                return false;
            }
        }

        /// <inheritdoc />
        public async Task<GooglePlayPurchase> Purchase(string productName, TExtra extra)
        {
            // The purchase object is created before the try, so every catch can set its status on
            // it and it is always returned.
            var payment = new GooglePlayPurchase { ProductName = productName };
            try
            {
                payment.SkuType = await _skuTypeProvider.GetSkuType(productName).ConfigureAwait(false);
                var capability = BillingServiceCapabilities.None;
                // Any SKU type other than Inapp or Subs leaves the capability at None.
                // Enum.HasFlag(None) is always true, so such a product passes the check below.
                switch (payment.SkuType)
                {
                    case SkuType.Inapp:
                        capability = BillingServiceCapabilities.InApps;
                        break;
                    case SkuType.Subs:
                        capability = BillingServiceCapabilities.Subscriptions;
                        break;
                }

                // A missing capability, for example Subscriptions for a Subs product, fails the
                // purchase with PaymentNotAllowed before any billing flow starts.
                if (!_billingService.Capabilities.HasFlag(capability))
                {
                    Log.Error($"Purchase product '{payment.ProductName}' failed, billing '{capability}' is unavailable.");
                    payment.Status = PurchaseStatus.Failed;
                    payment.Error = PurchaseError.PaymentNotAllowed;
                    return payment;
                }

                var purchase = await _billingService.PurchaseProduct(payment.ProductName, payment.SkuType.ToItemType())
                    .ConfigureAwait(false);
                payment.PurchaseOriginalJson = purchase.OriginalJson;
                payment.PurchaseSignature = purchase.Signature;
                payment.PurchaseToken = purchase.PurchaseToken;
                payment.OrderId = purchase.OrderId;
                // Only the Purchased state counts as success. A pending purchase is marked Failed
                // with Error set to Pending, and the "completed" message below is still logged.
                payment.Status = purchase.PurchaseState == global::Android.BillingClient.Api.PurchaseState.Purchased
                    ? PurchaseStatus.Purchased
                    : PurchaseStatus.Failed;

                if (purchase.PurchaseState == global::Android.BillingClient.Api.PurchaseState.Pending)
                {
                    payment.Error = PurchaseError.Pending;
                    Log.Debug($"Purchase product '{payment.ProductName}' is in pending state.");
                }

                Log.Debug($"Purchase product '{payment.ProductName}' completed.");
            }
            catch (PurchaseCanceledException)
            {
                // Catch order matters: the canceled and already-owned exceptions derive from
                // PurchaseResponseException, which derives from BillingException, so the specific
                // handlers must come first. Exceptions outside this hierarchy reach the caller. A
                // cancellation leaves Error unset.
                Log.Debug($"Purchase product '{payment.ProductName}' canceled.");
                payment.Status = PurchaseStatus.Canceled;
            }
            catch (PurchaseAlreadyOwnedException e)
            {
                Log.Error($"Purchase product '{payment.ProductName}' failed, product is already owned.");
                payment.Status = PurchaseStatus.Failed;
                payment.Error = PurchaseError.AlreadyOwned;
                payment.ErrorDescription = e.Result.BillingResult.DebugMessage;
            }
            catch (PurchaseResponseException e)
            {
                Log.Error($"Purchase product '{payment.ProductName}' failed with result {e.Result.BillingResult}.", e);
                payment.Status = PurchaseStatus.Failed;
                payment.Error = PurchaseError.Unknown;
                payment.ErrorDescription = e.Result.BillingResult.DebugMessage;
            }
            catch (BillingException e)
            {
                Log.Error($"Purchase product '{payment.ProductName}' failed.", e);
                payment.Status = PurchaseStatus.Failed;
                payment.Error = PurchaseError.Unknown;
                // With no billing result available, the full exception text becomes the
                // description.
                payment.ErrorDescription = e.ToString();
            }

            return payment;
        }

        /// <inheritdoc />
        public async Task<bool> IsUnfulfilled(string productName)
        {
            if (productName == null)
            {
                throw new ArgumentNullException(nameof(productName));
            }

            var filteredType = await _skuTypeProvider.GetSkuType(productName).ConfigureAwait(false);
            var androidPurchase = await _billingService.FindPurchase(productName, filteredType.ToItemType())
                .ConfigureAwait(false);

            // Returns true only when a purchase exists for the product and is not yet
            // acknowledged. When no purchase is found, it returns false.
            return androidPurchase != null && !androidPurchase.IsAcknowledged;
        }

        /// <inheritdoc />
        public async Task<bool> Fulfill(GooglePlayPurchase purchase, bool recovery)
        {
            var skuType = await _skuTypeProvider.GetSkuType(purchase.ProductName).ConfigureAwait(false);
            var itemType = skuType.ToItemType();

            string purchaseToken;

            // Purchases built by GetPurchases carry no token, so the token is found by looking the
            // purchase up by product name. If nothing is found, the observer is told of the
            // failure.
            if (string.IsNullOrEmpty(purchase.PurchaseToken))
            {
                var androidPurchase = await _billingService.FindPurchase(purchase.ProductName, itemType)
                    .ConfigureAwait(false);
                if (androidPurchase == null)
                {
                    _purchaseObserver.OnPurchaseConsumeFailed("Purchase not found", recovery);
                    Log.Warn($"Fulfill product '{purchase.ProductName}' failed, purchase was not found.");
                    return false;
                }

                purchaseToken = androidPurchase.PurchaseToken;
            }
            else
            {
                purchaseToken = purchase.PurchaseToken;
            }

            // This check runs after the token lookup, so a non-purchased item without a token may
            // first report "Purchase not found". This branch itself does not notify the observer.
            if (purchase.Status != PurchaseStatus.Purchased)
            {
                Log.Warn($"Fulfill product '{purchase.ProductName}' failed, purchase state is {purchase.Status}, and could not be acknowledged.");
                return false;
            }

            // In-app products are consumed and subscriptions are only acknowledged; in both cases
            // the response code decides the result through IsFullFillSuccessful.
            if (itemType == ItemType.inapp)
            {
                Log.Info($"Consuming {itemType} {purchase.ProductName}");
                var responseCode = await _billingService.ConsumePurchase(purchaseToken).ConfigureAwait(false);
                return IsFullFillSuccessful(responseCode, recovery, purchase.ProductName);
            }

            if (itemType == ItemType.subs)
            {
                Log.Info($"Acknowledging {itemType} {purchase.ProductName}");
                var responseCode = await _billingService.AcknowledgePurchase(purchaseToken).ConfigureAwait(false);
                return IsFullFillSuccessful(responseCode, recovery, purchase.ProductName);
            }

            // Any other item type is neither consumed nor acknowledged, and the observer is not
            // notified.
            Log.Warn($"Purchase name = {purchase.ProductName}, type = {itemType} was not fullfilled.");
            return false;

        }

        /// <summary>
        /// Maps a consume or acknowledge response code to the boolean result and the matching
        /// observer call, passing recovery through unchanged. Only Ok counts as success.
        /// </summary>
        bool IsFullFillSuccessful(global::Android.BillingClient.Api.BillingResponseCode code, bool recovery, string productName)
        {
            if (code == global::Android.BillingClient.Api.BillingResponseCode.Ok)
            {
                _purchaseObserver.OnPurchaseConsumed(recovery);
                return true;
            }
            else
            {
                _purchaseObserver.OnPurchaseConsumeFailed($"Google Play returned an error response (status code: '{code}').", recovery);
                Log.Error($"Fulfill product '{productName}' failed, responseCode = {code}.");
                return false;
            }
        }

        /// <inheritdoc />
        public Task<IList<GooglePlayPurchase>> GetPurchases(bool recovery)
        {
            // Returns in-app purchases only; subscriptions come from GetSubscriptions.
            return GetPurchases(ItemType.inapp, recovery);
        }

        /// <inheritdoc />
        public async Task<bool> IsAvailable(string productName)
        {
            var skuType = default(SkuType);
            try
            {
                skuType = await _skuTypeProvider.GetSkuType(productName).ConfigureAwait(false);
            }
            catch (SkuDetailException e)
            {
                Log.Error($"Failed to check if product '{productName}' is available.", e);
            }

            // default(SkuType) marks an unresolved product. It remains when the provider throws
            // SkuDetailException, and a provider result equal to it also counts as unavailable.
            // Other exceptions propagate to the caller.
            return skuType != default(SkuType);
        }

        /// <inheritdoc />
        public Task<IList<GooglePlayPurchase>> GetSubscriptions()
        {
            // Subscriptions are always queried with recovery set to false.
            return GetPurchases(ItemType.subs, false);
        }

        /// <inheritdoc />
        public Task<GooglePlayPurchase> ProcessPendingPurchase(string productName, TExtra extra)
        {
            throw new NotSupportedException("Processing of pending purchases is not supported");
        }

        /// <inheritdoc />
        public IEnumerable<string> GetPendingPurchases()
        {
            // No pending purchases are tracked here, so this list is always empty.
            return Array.Empty<string>();
        }

        public void CancelPendingPurchase(string productName)
        {
        }

        async Task<IList<GooglePlayPurchase>> GetPurchases(ItemType type, bool recovery)
        {
            var purchases = await _billingService.GetPurchases(type, recovery).ConfigureAwait(false);

            // Maps each Android purchase to one GooglePlayPurchase, keeping the billing service's
            // order.
            var payments = new GooglePlayPurchase[purchases.Count];
            for (int i = 0; i < purchases.Count; i++)
            {
                var p = purchases[i];
                // Status and Error follow the same rules as in Purchase: Purchased succeeds,
                // Pending fails with Error set to Pending, and any other state fails with the
                // default error. PurchaseToken is not copied, so Fulfill on these objects looks
                // the token up by product name.
                payments[i] = new GooglePlayPurchase
                {
                    ProductName = p.Sku,
                    PurchaseOriginalJson = p.OriginalJson,
                    PurchaseSignature = p.Signature,
                    OrderId = p.OrderId,
                    Status = p.PurchaseState == global::Android.BillingClient.Api.PurchaseState.Purchased ? PurchaseStatus.Purchased : PurchaseStatus.Failed,
                    Error = p.PurchaseState == global::Android.BillingClient.Api.PurchaseState.Pending ? PurchaseError.Pending : default(PurchaseError),
                    SkuType = type.ToSkuType(),
                    AutoRenewableSubscription = p.IsAutoRenewing,
                };
            }

            return payments;
        }

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("GooglePlayPurchaseService");
    }
}
