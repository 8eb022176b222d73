/*
 * Exercises Google Play purchases through the purchase service, product provider and
 * GooglePlayPurchaseObserver that the app's container resolves, over the static
 * PlayBillingStandIn. Tests set that class's catalog and responses, and read back what it owns.
 * The constructor resets it and adds three products (two "inapp", one "subs") before the app
 * starts. It then subscribes to the observer's Notified event to record each step name. Dispose
 * resets again, so owned purchases and responses don't carry into the next test. Tests check the
 * returned purchase, what Play owns afterwards, and the recorded steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.BillingClient.Api;
using InAppPurchases;
using InAppPurchases.GooglePlay;
using Xunit;
using PlayPurchaseState = Android.BillingClient.Api.PurchaseState;

namespace Game.Tests
{
    /// <summary>
    /// Google Play purchases (006, 010) from the running program: its purchase service, product catalog and
    /// observer over the billing client stand-in, whose Play store lists the products each test adds. The player
    /// pays only when a test says so (PlayBillingStandIn.PayNextPurchase); otherwise the purchase dialog is cancelled.
    /// </summary>
    [Collection("App")]
    public sealed class InAppPurchasesGooglePlayTests : IDisposable
    {
        private readonly TestApp _app;
        /// <summary>
        /// Step names in the order Notified raised them. Every write and read locks the list
        /// itself, and Observed hands out a copy.
        /// </summary>
        private readonly List<string> _observed = new List<string>();

        public InAppPurchasesGooglePlayTests()
        {
            PlayBillingStandIn.Reset();
            PlayBillingStandIn.AddProduct("coins_small", "inapp", "$0.99", "USD");
            PlayBillingStandIn.AddProduct("coins_large", "inapp", "$19.99", "USD");
            PlayBillingStandIn.AddProduct("vip_club", "subs", "$4.99", "USD");
            _app = TestApp.Start();
            // Only the step name is kept; the details argument is ignored.
            _app.Resolve<GooglePlayPurchaseObserver>().Notified += (step, details) =>
            {
                lock (_observed)
                    _observed.Add(step);
            };
        }

        public void Dispose()
        {
            _app.Dispose();
            PlayBillingStandIn.Reset();
        }

        /// <summary>
        /// The service is resolved from the container on each use, not cached in a field.
        /// </summary>
        private IPurchaseService<GooglePlayPurchase, object> Store => _app.Resolve<IPurchaseService<GooglePlayPurchase, object>>();

        private string[] Observed()
        {
            lock (_observed)
                return _observed.ToArray();
        }

        /// <summary>
        /// Asserts that Initialize succeeded before a test goes on to buy or fulfill.
        /// </summary>
        private async Task<IPurchaseService<GooglePlayPurchase, object>> ConnectedStore()
        {
            var store = Store;
            Assert.True(await store.Initialize());
            return store;
        }

        [Fact]
        public async Task Connects_to_Play_billing_and_tells_the_observer()
        {
            Assert.True(await Store.Initialize());

            // A successful connect raises exactly these two steps, in this order.
            Assert.Equal(new[] { "OnInitStarted", "OnInitCompleted" }, Observed());
        }

        [Fact]
        public async Task Lists_products_with_their_prices_from_the_Play_catalog()
        {
            var products = _app.Resolve<IProductProvider>();

            var small = await products.GetProduct("coins_small");
            await products.GetProduct("vip_club");
            // An id missing from the catalog still yields a product object, with IsAvailable
            // false, not null or an exception.
            var unknown = await products.GetProduct("coins_huge");

            Assert.True(small.IsAvailable);
            Assert.Equal(("$0.99", "USD", "$"), (small.FormattedPrice, small.CurrencyCode, small.CurrencySymbol));
            Assert.False(unknown.IsAvailable);
            // Even with forceRefresh, the list holds only the two products fetched above.
            // coins_large is in the catalog but was never requested, and coins_huge is unknown.
            var listed = await products.GetProducts(forceRefresh: true);
            Assert.Equal(new[] { "coins_small", "vip_club" }, listed.Keys.OrderBy(k => k));
            Assert.Equal("$4.99", listed["vip_club"].FormattedPrice);
        }

        [Fact]
        public async Task A_purchase_is_not_granted_unless_the_player_pays()
        {
            var store = await ConnectedStore();

            // The second argument is passed as null in every purchase here. Without
            // PayNextPurchase, this first purchase comes back Canceled.
            var cancelled = await store.Purchase("coins_small", null);
            PlayBillingStandIn.PayNextPurchase();
            var paid = await store.Purchase("coins_small", null);

            Assert.Equal(PurchaseStatus.Canceled, cancelled.Status);
            Assert.False(cancelled.IsValid);
            Assert.Equal(PurchaseStatus.Purchased, paid.Status);
            Assert.True(paid.IsValid);
            // The paid purchase carries Play's own token, order id, original JSON and signature
            // for the one purchase Play now owns.
            var owned = Assert.Single(PlayBillingStandIn.OwnedPurchases);
            Assert.Equal((owned.PurchaseToken, owned.OrderId, owned.OriginalJson, owned.Signature),
                (paid.PurchaseToken, paid.OrderId, paid.PurchaseOriginalJson, paid.PurchaseSignature));
            // Only the steps beginning with "OnPurchase" are compared, so the init steps don't
            // matter here.
            Assert.Equal(new[] { "OnPurchaseCanceled", "OnPurchaseCompleted" },
                Observed().Where(s => s.StartsWith("OnPurchase")));
        }

        [Fact]
        public async Task Fulfilling_consumes_a_product_and_acknowledges_a_subscription()
        {
            var store = await ConnectedStore();
            PlayBillingStandIn.PayNextPurchase();
            var coins = await store.Purchase("coins_small", null);
            PlayBillingStandIn.PayNextPurchase();
            var vip = await store.Purchase("vip_club", null);

            // One product is fulfilled without recovery and the other with it; both return true.
            Assert.True(await store.Fulfill(coins, recovery: false));
            Assert.True(await store.Fulfill(vip, recovery: true));

            // The consumed product is gone from Play; the subscription stays, acknowledged.
            var left = Assert.Single(PlayBillingStandIn.OwnedPurchases);
            Assert.Equal(("vip_club", true), (left.Sku, left.IsAcknowledged));
            // OnPurchaseConsumed is raised for both, the consumed product and the acknowledged
            // subscription alike.
            Assert.Equal(2, Observed().Count(s => s == "OnPurchaseConsumed"));
        }

        [Fact]
        public async Task Lists_the_purchases_not_fulfilled_yet()
        {
            var store = await ConnectedStore();
            PlayBillingStandIn.PayNextPurchase();
            var coins = await store.Purchase("coins_large", null);

            // The paid coins_large hasn't been fulfilled, so it is the one entry, read back with
            // Play's original JSON.
            var unfulfilled = await store.GetPurchases(recovery: true);

            var listed = Assert.Single(unfulfilled);
            Assert.Equal(("coins_large", PurchaseStatus.Purchased, SkuType.Inapp), (listed.ProductName, listed.Status, listed.SkuType));
            Assert.Equal(coins.PurchaseOriginalJson, listed.PurchaseOriginalJson);
            // IsUnfulfilled goes by product name, so coins_small, never bought here, is false.
            Assert.True(await store.IsUnfulfilled("coins_large"));
            Assert.False(await store.IsUnfulfilled("coins_small"));

            // A purchase from the list (no token of its own) is found in Play again when fulfilled.
            Assert.True(await store.Fulfill(listed, recovery: true));
            // Once fulfilled, the purchase is neither listed nor reported as unfulfilled.
            Assert.Empty(await store.GetPurchases(recovery: true));
            Assert.False(await store.IsUnfulfilled("coins_large"));
        }

        [Fact]
        public async Task A_product_bought_and_not_consumed_cannot_be_bought_again()
        {
            var store = await ConnectedStore();
            PlayBillingStandIn.PayNextPurchase();
            await store.Purchase("coins_small", null);

            PlayBillingStandIn.PayNextPurchase();
            // The first coins_small is still owned and was never consumed, so paying again fails
            // with AlreadyOwned instead of making a second purchase.
            var again = await store.Purchase("coins_small", null);

            Assert.Equal((PurchaseStatus.Failed, PurchaseError.AlreadyOwned), (again.Status, again.Error));
            Assert.Contains("OnPurchaseFailed", Observed());
        }

        [Fact]
        public async Task A_pending_payment_is_not_a_purchase_and_is_not_fulfilled()
        {
            var store = await ConnectedStore();
            // The next purchase comes back from Play in the Pending state instead of Purchased.
            PlayBillingStandIn.PayNextPurchase(PlayPurchaseState.Pending);

            var pending = await store.Purchase("coins_small", null);

            // A pending payment is reported as Failed with Pending. Fulfill refuses it, and Play
            // keeps it owned and unconsumed.
            Assert.Equal((PurchaseStatus.Failed, PurchaseError.Pending), (pending.Status, pending.Error));
            Assert.False(await store.Fulfill(pending, recovery: false));
            Assert.Single(PlayBillingStandIn.OwnedPurchases);
        }

        [Fact]
        public async Task Without_Play_billing_nothing_can_be_bought()
        {
            // Set before Initialize, so the billing setup itself reports BillingUnavailable.
            PlayBillingStandIn.SetupResponse = BillingResponseCode.BillingUnavailable;
            var store = Store;

            Assert.False(await store.Initialize());
            // Even with a payment prepared, the purchase fails and Play owns nothing, since
            // billing never connected.
            PlayBillingStandIn.PayNextPurchase();
            var purchase = await store.Purchase("coins_small", null);

            Assert.Equal(PurchaseStatus.Failed, purchase.Status);
            Assert.Contains("OnInitFailed", Observed());
            Assert.Empty(PlayBillingStandIn.OwnedPurchases);
        }

        [Fact]
        public async Task A_product_Play_does_not_list_is_not_available()
        {
            var store = await ConnectedStore();

            // IsAvailable follows the Play catalog, and buying an id the catalog lacks returns
            // Failed.
            Assert.True(await store.IsAvailable("vip_club"));
            Assert.False(await store.IsAvailable("coins_huge"));
            var purchase = await store.Purchase("coins_huge", null);
            Assert.Equal(PurchaseStatus.Failed, purchase.Status);
        }

        [Fact]
        public async Task A_dropped_billing_connection_is_made_again_for_the_next_call()
        {
            var store = await ConnectedStore();
            // Play drops the connection and the host idles before the next call. A later purchase
            // still reaching Purchased shows that the service connects again by itself.
            PlayBillingStandIn.DropConnections();
            _app.Host.Idle();

            PlayBillingStandIn.PayNextPurchase();
            var purchase = await store.Purchase("coins_small", null);

            Assert.Equal(PurchaseStatus.Purchased, purchase.Status);
        }
    }
}
