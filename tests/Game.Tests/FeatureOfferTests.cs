/*
 * Runs the rolling offer end to end against a local game server and the billing test double: the
 * constructor stores the offer page, transaction and verify answers, then starts the app and signs
 * in with the rolling offer features enabled. Each test publishes the offer's trigger on the bus,
 * waits for the offer popup and taps the first card's buy button. The tests then check which
 * server paths were called, with what form fields, and what popup, balance or bus message
 * followed. The billing double and the process environment variables are shared across the
 * process, so they are set before the app starts and reset in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Android.BillingClient.Api;
using Autofac;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Session;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.FeatureOffer.View;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/FeatureOffer in the signed-in program: the rolling offer, triggered on the feature offer service by its feature
    /// ("RollingOffer"/"ShowRollingOffer"), is shown by the feature offer controller (started with the session) with its
    /// cards from the server's rolling offer page; the open
    /// card bought (the player pays in Play) is verified and its coins shown in the result popup; a purchase the player
    /// cancels grants nothing.
    /// </summary>
    [Collection("App")]
    public sealed class FeatureOfferTests : IDisposable
    {
        /// <summary>
        /// The verify path is checked twice: once for the transaction id it is sent, and once to
        /// prove a cancelled purchase never reaches it.
        /// </summary>
        private const string VerifyPath = "purchase/verify";

        /// <summary>
        /// A fresh temporary folder for each fixture instance keeps content written by one test run
        /// away from the next; Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "featureoffer-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public FeatureOfferTests()
        {
            // These settings are read from the process environment, so they must be set before
            // TestApp.Start for the app to use this fixture's folder and server.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            PlayBillingStandIn.Reset();
            // Only rolling_1, the product of card 0, is given a price in billing, because only
            // card 0 is ever bought here.
            PlayBillingStandIn.AddProduct("rolling_1", "inapp", "$4.99", "USD");
            // Three cards at positions 0 to 2 with option ids 11 to 13 and 1,000,000 to 3,000,000
            // coins; the buy button tapped belongs to card 0 (option 11, rolling_1, 1,000,000
            // coins).
            _server.Store("payment_pages/ROLLING_OFFER", "{\"cardHolders\":[" + Card(0, 11, "rolling_1", 1000000) + "," +
                Card(1, 12, "rolling_2", 2000000) + "," + Card(2, 13, "rolling_3", 3000000) + "]}");
            _server.Store("transaction/create", "{\"result\":\"OK\",\"transactionId\":\"tx-1\"}");
            // The verify answer's balance of 1000500 is what Balance reads after the purchase,
            // separate from the 1,000,000 coins the result popup reports from the card.
            _server.Store(VerifyPath, "{\"result\":\"OK\",\"balance\":1000500}");
            _app = TestApp.Start();
            // Blocks until sign-in completes, so every test starts with the session scope and both
            // rolling offer features already active.
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.RollingOffer, GameFeature.RollingOfferFirstOption })
                .GetAwaiter().GetResult();
        }

        /// <summary>
        /// Builds one card holder JSON; `more` is inserted inside the option object right after
        /// mainBenefits, which is how the third test adds optionalPrices to card 0.
        /// </summary>
        private static string Card(int position, int optionId, string product, int coins, string more = "") =>
            "{\"positionId\":" + position + ",\"cards\":[{\"type\":\"Coins\",\"options\":[{\"optionId\":" + optionId +
            ",\"pageAttributeId\":44,\"paymentPageId\":9,\"cost\":4.99,\"currencyId\":1,\"mobileProductName\":\"" + product +
            "\",\"mainBenefits\":[{\"skuId\":0,\"data\":{\"amount\":" + coins + "}}]" + more + "}]}]}";

        private ContainerNode Root => ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        /// <summary>
        /// The balance provider is read through Host.Run so it is touched on the app's host thread
        /// rather than the test thread.
        /// </summary>
        private double Balance => _app.Host.Run(() => _session.Resolve<IBalanceProvider>().Balance.RealBalance);

        private T Shown<T>() where T : AbstractNode
        {
            T found = null;
            // Find runs on the host thread; the assignment inside the condition keeps the node
            // found on the last poll, so the caller gets the same instance the wait saw.
            FeatureLogin.WaitUntil(() => (found = _app.Host.Run(() => FeatureLogin.Find<T>(Root))) != null);
            return found;
        }

        private FeatureOfferRollingOfferPopup TriggerTheRollingOffer()
        {
            // The rolling offer's own feature reads its open option and triggers the offer on the feature offer service.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishSimple("RollingOffer", "ShowRollingOffer"));
            return Shown<FeatureOfferRollingOfferPopup>();
        }

        [Fact]
        public void ATriggeredOfferIsShownAndItsOpenCardBoughtIsVerifiedWithItsCoinsInTheResultPopup()
        {
            var offer = TriggerTheRollingOffer();
            Assert.NotEmpty(_server.RequestsTo("payment_pages/ROLLING_OFFER"));

            // Arranged before the tap so that the purchase the tap starts is paid; the cancel test
            // leaves this out.
            PlayBillingStandIn.PayNextPurchase();
            _app.Host.Run(() => offer._buy_btn_0.Tap());

            var popup = Shown<GenericPopup>();
            _app.Host.Run(() => Assert.Equal("1,000,000 coins were added to your balance.", popup.Message.Text));
            // The verify request must carry the transaction id from the transaction/create answer,
            // tying the two calls together.
            Assert.Equal("tx-1", HttpUtility.ParseQueryString(_server.RequestsTo(VerifyPath).Single().Body)["transaction_id"]);
            var create = HttpUtility.ParseQueryString(_server.RequestsTo("transaction/create").Single().Body);
            // Form fields of transaction/create come from card 0's option: product rolling_1,
            // optionId 11, pageAttributeId 44.
            Assert.Equal(("rolling_1", "11", "44"), (create["mobile_product_name"], create["option_id"], create["page_attribute_id"]));
            Assert.Equal(1000500, Balance);

            // The popup closed: the purchase is told with its quantity (as the inbox reads it) and its benefits processed.
            double? quantity = null;
            // Subscribed before OK is tapped so the message sent when the popup closes cannot be
            // missed.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Subscribe<double>("FeatureOfferTopic", "FeatureOfferBoughtSuccessfullyWithQuantity",
                q => quantity = q));
            _app.Host.Run(() => popup.ButtonOk.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => quantity) != null);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<FeatureOfferRollingOfferPopup>(Root)) == null);
            // Lets the app run briefly after the offer popup is gone, before Dispose tears it
            // down.
            _app.Host.Idle(500);
        }

        [Fact]
        public void APurchaseThePlayerCancelsGrantsNothing()
        {
            var before = Balance;
            var offer = TriggerTheRollingOffer();

            // Without PayNextPurchase, billing does not pay for this purchase, so it ends without
            // payment.
            _app.Host.Run(() => offer._buy_btn_0.Tap());

            // Gives anything the tap started time to run before checking that nothing reached
            // verify and the balance is unchanged.
            _app.Host.Idle(500);
            Assert.Empty(_server.RequestsTo(VerifyPath));
            Assert.Equal(before, Balance);
        }

        [Fact]
        public void AnOptionPricedInTheSecondCurrencyIsPaidFromTheJarAndItsPurchaseToldOnTheBus()
        {
            // Replaces the page stored by the constructor: card 0 now also has a price of 50 under
            // key 2 of optionalPrices.
            _server.Store("payment_pages/ROLLING_OFFER", "{\"cardHolders\":[" +
                Card(0, 11, "rolling_1", 1000000, ",\"optionalPrices\":{\"2\":{\"cost\":50}}") + "," +
                Card(1, 12, "rolling_2", 2000000) + "," + Card(2, 13, "rolling_3", 3000000) + "]}");
            _server.Store("second_currency/buy", "{\"result\":\"Success\"}");
            var told = 0;
            // Subscribed before the trigger; Interlocked here and Volatile.Read in the wait keep
            // the count consistent between the bus callback and the polling test thread.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().SubscribeSimple("FeatureOfferTopic", "FeatureOfferBoughtSuccessfully",
                () => Interlocked.Increment(ref told)));
            var offer = TriggerTheRollingOffer();

            _app.Host.Run(() => offer._buy_btn_0.Tap());

            FeatureLogin.WaitUntil(() => Volatile.Read(ref told) == 1);
            var buy = HttpUtility.ParseQueryString(_server.RequestsTo("second_currency/buy").Single().Body);
            // Form fields sent to second_currency/buy, checked against the expected values as they
            // stand.
            Assert.Equal(("44", "11", "SlotosaurusBenefit"), (buy["page_attribute_id"], buy["currency_id"], buy["source"]));
            // Paying from the second currency skips the billing transaction entirely.
            Assert.Empty(_server.RequestsTo("transaction/create"));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<FeatureOfferRollingOfferPopup>(Root)) == null);
        }

        public void Dispose()
        {
            // The app goes first so nothing in it calls the server after the server is shut down.
            _app.Dispose();
            _server.Dispose();
            PlayBillingStandIn.Reset();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // Deletion is best effort; an IOException from a file still held open does not fail
            // the test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
