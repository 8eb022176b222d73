// Stand-in for the Google Play billing service on the device, behind the BillingClient stand-in: the app's Play
// catalog (products a test adds, and those a run gives in the setting billing:products, e.g. GAME_SETTING_billing_products
// = [{"productId":"coins_1","price":"$4.99","currency":"USD"}], type "inapp" unless given), the purchases the player
// owns and the player's answer in Play's purchase dialog.
// It never grants by itself: the dialog is cancelled unless a test's own call says the player pays.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Android.BillingClient.Api
{
    public static class PlayBillingStandIn
    {
        private sealed class OwnedPurchase
        {
            public string Sku;
            public string Type;
            public string Token;
            public string OrderId;
            public PurchaseState State;
            public bool Acknowledged;
            public long PurchaseTime;
        }

        /// <summary>
        /// All catalog, ownership and connection state is static and in memory, so every
        /// BillingClient in the process shares it until Reset or process exit; Play keeps purchases
        /// per account on its servers.
        /// </summary>
        private static readonly object Sync = new object();
        private static readonly Dictionary<string, JObject> Catalog = new Dictionary<string, JObject>();
        private static readonly List<OwnedPurchase> Owned = new List<OwnedPurchase>();
        private static readonly List<BillingClient> Clients = new List<BillingClient>();
        private static BillingResponseCode? _nextAnswer;
        private static PurchaseState _nextState;
        private static int _sequence;

        static PlayBillingStandIn() => AddSettingsProducts();

        /// <summary>What the billing service answers a client that connects (Ok unless a test sets otherwise).</summary>
        public static BillingResponseCode SetupResponse { get; set; } = BillingResponseCode.Ok;

        /// <summary>Whether this device's Play store supports subscriptions.</summary>
        public static bool SubscriptionsSupported { get; set; } = true;

        /// <summary>Puts a product in the app's Play catalog: type "inapp" or "subs", price as Play formats it ("$0.99").</summary>
        public static void AddProduct(string sku, string type, string price, string currencyCode)
        {
            lock (Sync)
                Catalog[sku] = new JObject
                {
                    ["productId"] = sku,
                    ["type"] = type,
                    ["price"] = price,
                    ["price_currency_code"] = currencyCode,
                };
        }

        private static void AddSettingsProducts()
        {
            var products = SF.Common.Settings.ApplicationSettingsProvider.FromProgramFolder().GetString("billing:products");
            if (!string.IsNullOrEmpty(products))
                foreach (var product in JArray.Parse(products))
                    AddProduct((string)product["productId"], (string)product["type"] ?? "inapp", (string)product["price"], (string)product["currency"]);
        }

        /// <summary>In the next purchase dialog the player pays (or the payment stays pending); later dialogs are cancelled again.</summary>
        public static void PayNextPurchase(PurchaseState state = PurchaseState.Purchased)
        {
            lock (Sync)
            {
                _nextAnswer = BillingResponseCode.Ok;
                _nextState = state;
            }
        }

        /// <summary>The purchases the player owns (bought and not consumed), as Play reports them.</summary>
        public static IReadOnlyList<Purchase> OwnedPurchases
        {
            get { lock (Sync) return Owned.Select(ToPurchase).ToList(); }
        }

        /// <summary>The billing service drops the connection of every connected client.</summary>
        public static void DropConnections()
        {
            BillingClient[] clients;
            lock (Sync)
            {
                clients = Clients.ToArray();
                Clients.Clear();
            }
            foreach (var client in clients)
                client.OnServiceDisconnected();
        }

        /// <summary>Empties the catalog (but for the setting's products) and the player's purchases and restores the defaults.</summary>
        public static void Reset()
        {
            lock (Sync)
            {
                Catalog.Clear();
                AddSettingsProducts();
                Owned.Clear();
                _nextAnswer = null;
                SetupResponse = BillingResponseCode.Ok;
                SubscriptionsSupported = true;
            }
        }

        internal static BillingResult Connect(BillingClient client)
        {
            lock (Sync)
            {
                if (SetupResponse != BillingResponseCode.Ok)
                    return new BillingResult(SetupResponse, "Billing service unavailable on device.");
                if (!Clients.Contains(client))
                    Clients.Add(client);
                return Ok();
            }
        }

        internal static void Disconnect(BillingClient client)
        {
            lock (Sync)
                Clients.Remove(client);
        }

        /// <summary>
        /// Every feature but subscriptions gets FeatureNotSupported, whatever Play itself would
        /// answer for it.
        /// </summary>
        internal static BillingResult IsFeatureSupported(string feature) =>
            feature == BillingClient.FeatureType.Subscriptions && SubscriptionsSupported
                ? Ok()
                : new BillingResult(BillingResponseCode.FeatureNotSupported, $"Feature {feature} is not supported.");

        internal static Tuple<BillingResult, IList<Purchase>> PurchaseDialog(string sku, string type)
        {
            lock (Sync)
            {
                // Play asks the player; here the answer is UserCancel unless PayNextPurchase set
                // one. That answer is cleared before the product checks, so a dialog ending in
                // ItemUnavailable or ItemAlreadyOwned still uses it up.
                var answer = _nextAnswer ?? BillingResponseCode.UserCancel;
                var state = _nextState;
                _nextAnswer = null;
                if (!Catalog.TryGetValue(sku, out var product) || (string)product["type"] != type)
                    return Outcome(BillingResponseCode.ItemUnavailable, "The requested product is not available for purchase.");
                if (Owned.Any(p => p.Sku == sku))
                    return Outcome(BillingResponseCode.ItemAlreadyOwned, "Item is already owned.");
                if (answer != BillingResponseCode.Ok)
                    return Outcome(answer, answer == BillingResponseCode.UserCancel ? "User canceled." : "An internal error occurred.");
                _sequence++;
                var purchase = new OwnedPurchase
                {
                    Sku = sku,
                    Type = type,
                    Token = $"token.{sku}.{_sequence}.{Guid.NewGuid():N}",
                    OrderId = state == PurchaseState.Purchased ? $"GPA.0000-{_sequence:D4}" : string.Empty,
                    State = state,
                    PurchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                };
                Owned.Add(purchase);
                return Tuple.Create(Ok(), (IList<Purchase>)new List<Purchase> { ToPurchase(purchase) });
            }
        }

        internal static IList<Purchase> OwnedPurchasesOf(string type)
        {
            lock (Sync)
                return Owned.Where(p => p.Type == type).Select(ToPurchase).ToList();
        }

        internal static BillingResult Consume(string token)
        {
            lock (Sync)
            {
                var purchase = Owned.FirstOrDefault(p => p.Token == token);
                if (purchase == null)
                    return new BillingResult(BillingResponseCode.ItemNotOwned, "Item not owned.");
                if (purchase.State != PurchaseState.Purchased)
                    return new BillingResult(BillingResponseCode.DeveloperError, "The purchase is pending.");
                Owned.Remove(purchase);
                return Ok();
            }
        }

        internal static BillingResult Acknowledge(string token)
        {
            lock (Sync)
            {
                var purchase = Owned.FirstOrDefault(p => p.Token == token);
                if (purchase == null)
                    return new BillingResult(BillingResponseCode.ItemNotOwned, "Item not owned.");
                if (purchase.State != PurchaseState.Purchased)
                    return new BillingResult(BillingResponseCode.DeveloperError, "The purchase is pending.");
                purchase.Acknowledged = true;
                return Ok();
            }
        }

        internal static IList<SkuDetails> Details(IEnumerable<string> skus, string type)
        {
            lock (Sync)
                return skus.Where(sku => Catalog.TryGetValue(sku, out var product) && (string)product["type"] == type)
                    .Select(sku => new SkuDetails(Catalog[sku].ToString(Newtonsoft.Json.Formatting.None)))
                    .ToList();
        }

        private static Purchase ToPurchase(OwnedPurchase owned)
        {
            var json = new JObject
            {
                ["orderId"] = owned.OrderId,
                ["packageName"] = "com.britevex.game",
                ["productId"] = owned.Sku,
                ["purchaseTime"] = owned.PurchaseTime,
                ["purchaseState"] = (int)owned.State,
                ["purchaseToken"] = owned.Token,
                ["acknowledged"] = owned.Acknowledged,
                ["autoRenewing"] = owned.Type == "subs",
            }.ToString(Newtonsoft.Json.Formatting.None);
            // The signature is a Base64 SHA-256 hash of the JSON, not an RSA signature made with
            // the app's Play key, so checking it against that public key fails.
            using (var sha = SHA256.Create())
                return new Purchase(json, Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(json))));
        }

        private static BillingResult Ok() => new BillingResult(BillingResponseCode.Ok, string.Empty);

        private static Tuple<BillingResult, IList<Purchase>> Outcome(BillingResponseCode code, string message) =>
            Tuple.Create(new BillingResult(code, message), (IList<Purchase>)null);
    }
}
