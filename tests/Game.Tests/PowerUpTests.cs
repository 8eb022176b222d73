/*
 * Tests the power-up feature through the event bus. Start signs in with the machine's feature
 * string, subscribes to the power-up topic's Initialized and Updated events into a blocking queue,
 * then publishes Initialize with a configuration. Next takes one published state, waiting up to
 * five seconds. Each test stores canned server answers first, then checks the published
 * IPowerUpData and the requests the server received. Later actions (Update, Buy, pushed messages)
 * are read with further Next calls, so each assertion depends on states arriving in order.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using Autofac;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.PowerUp.API;
using BRITEVEX.PowerUp.API.Contract;
using BRITEVEX.Segmentation.API;
using EventBus;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 092's power-up in the running program: a machine's power-up started on "PowerUpTopic"/"Initialize" publishes its
    /// state (spins left from the chips service, else the bonus page, else the payment page), buys with the second
    /// currency and collects its bonus at the server stand-in, and follows the server's pushes.
    /// </summary>
    [Collection("App")]
    public sealed class PowerUpTests : IDisposable
    {
        /// <summary>
        /// The feature the session signs in with; Configuration defaults to it, so the feature
        /// counts as on.
        /// </summary>
        private const string Feature = "power-up.machine-42";
        /// <summary>
        /// The path that server pushes are sent on.
        /// </summary>
        private const string MessagingPath = "messaging";
        /// <summary>
        /// Its value 7 is the page number in the "payment_pages/7" answers the tests store.
        /// </summary>
        private const PaymentPageType PowerUpPage = (PaymentPageType)7;
        // The kinds of the power-up's bonus and page, which no code names.
        private const BonusTypeId PowerUpBonus = (BonusTypeId)90;

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Blocking, so Next can wait with a timeout for states published on another thread; each
        /// state is tagged with its event name.
        /// </summary>
        private readonly BlockingCollection<(string Event, IPowerUpData Data)> _published = new BlockingCollection<(string, IPowerUpData)>();
        private ILifetimeScope _session;

        public PowerUpTests()
        {
            // Set before TestApp.Start so the app starts with the test server's address.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        [Fact]
        public void PublishesTheSpinsLeftOfTheMachine()
        {
            // The spins are keyed by the configuration's StatusMessageId, "powerUpSpins_42".
            _server.Store("state/values", "{\"powerUpSpins_42\":5}");

            var initialized = Start(new Configuration());

            Assert.Equal("Initialized", initialized.Event);
            Assert.Equal(5, initialized.Data.ProgressModel.SpinsLeft);
            // The key is sent URL-encoded in the request body, so the body is unescaped before the
            // check.
            Assert.Contains("powerUpSpins_42", Uri.UnescapeDataString(_server.RequestsTo("state/values").Single().Body));
        }

        [Fact]
        public void WithNoSpinsLeftOffersTheBonusOfItsNameThenThePaymentPage()
        {
            _server.Store("state/values", "{\"powerUpSpins_42\":0}");
            // Both bonuses have kind 90; only b-2's name equals BonusPageName "PowerUp42", so b-2
            // must be picked.
            _server.Store("user_bonuses", "{\"bonuses\":[" +
                "{\"bonusId\":\"b-1\",\"bonusType\":90,\"bonusInfo\":{\"name\":\"other\"}}," +
                "{\"bonusId\":\"b-2\",\"bonusType\":90,\"bonusInfo\":{\"name\":\"PowerUp42\"}}]}");

            var withBonus = Start(new Configuration { BonusPageTypeId = PowerUpBonus, PaymentPageType = PowerUpPage });

            Assert.Equal("b-2", withBonus.Data.BonusPageModel.BonusId);
            // With a bonus found, no payment page is offered.
            Assert.Null(withBonus.Data.PaymentPageModel);

            // With no bonuses left and a page stored, an Update must fall through to the payment
            // page.
            _server.Store("user_bonuses", "{\"bonuses\":[]}");
            _server.Store("payment_pages/7", "{\"options\":[{\"pageAttributeId\":12,\"cost\":30,\"currencyId\":2}]}");
            PublishSimple("Update");

            var withPage = Next();
            Assert.Equal("Updated", withPage.Event);
            // 12 is the pageAttributeId of the page's first option.
            Assert.Equal(12, withPage.Data.PaymentPageModel.FirstPaymentOption.PageAttributeId);
        }

        [Fact]
        public void APageWhoseFirstOfferIsNoneAndNoBonusLeaveTheStateEmpty()
        {
            _server.Store("state/values", "{}");
            // A first option with pageAttributeId 0 counts as no offer.
            _server.Store("payment_pages/7", "{\"options\":[{\"pageAttributeId\":0}]}");

            var state = Start(new Configuration { PaymentPageType = PowerUpPage });

            // The feature stays enabled even though nothing is on offer.
            Assert.True(state.Data.IsEmpty);
            Assert.True(state.Data.IsFeatureEnabled);
            // The sign-in's read only.
            Assert.Single(_server.RequestsTo("user_bonuses"));
        }

        [Fact]
        public void BuysTheOfferWithTheSecondCurrencyAndRefreshes()
        {
            _server.Store("state/values", "{}");
            _server.Store("payment_pages/7", "{\"options\":[{\"pageAttributeId\":12,\"cost\":30,\"currencyId\":2}]}");
            // The offer to buy is taken from the Initialized state.
            var offer = Start(new Configuration { PaymentPageType = PowerUpPage }).Data.PaymentPageModel.FirstPaymentOption;
            // The spins stored after the buy are what the refresh after it must read, 10.
            _server.Store("second_currency/buy", "{\"result\":\"OK\"}");
            _server.Store("state/values", "{\"powerUpSpins_42\":10}");

            Publish("Buy", new PowerUpPaymentRequestModel(offer, TransactionSourceType.CashbackIcon));

            var bought = Next();
            Assert.Equal(10, bought.Data.ProgressModel.SpinsLeft);
            var purchase = Uri.UnescapeDataString(_server.RequestsTo("second_currency/buy").Single().Body);
            // The offer's attribute 12 and cost 30 must both reach the buy request.
            Assert.Contains("page_attribute_id=12", purchase);
            Assert.Contains("cost=30", purchase);
        }

        [Fact]
        public void AFailedPurchaseRepublishesTheStateWithoutRefreshing()
        {
            _server.Store("state/values", "{}");
            _server.Store("payment_pages/7", "{\"options\":[{\"pageAttributeId\":12,\"cost\":30,\"currencyId\":2}]}");
            var offer = Start(new Configuration { PaymentPageType = PowerUpPage }).Data.PaymentPageModel.FirstPaymentOption;
            // The next buy request is answered with 500, failing the purchase.
            _server.Enqueue("second_currency/buy", 500);

            Publish("Buy", new PowerUpPaymentRequestModel(offer, TransactionSourceType.CashbackIcon));

            var after = Next();
            // The same offer is published again after the failure.
            Assert.Equal(12, after.Data.PaymentPageModel.FirstPaymentOption.PageAttributeId);
            // One state read, the one made by Start, proves no refresh followed the failure.
            Assert.Single(_server.RequestsTo("state/values"));
        }

        [Fact]
        public void CollectsItsBonusAtTheServer()
        {
            _server.Store("state/values", "{}");
            // The stored bonus matches BonusPageName, so b-2 is offered.
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"b-2\",\"bonusType\":90,\"bonusInfo\":{\"name\":\"PowerUp42\"}}]}");
            Start(new Configuration { BonusPageTypeId = PowerUpBonus });
            _server.Store("user_bonuses/b-2/collect", "{\"skuUnitResults\":[]}");
            _server.Store("state/values", "{\"powerUpSpins_42\":3}");

            // Buy with a bonus id string, not a payment model, collects that bonus.
            Publish("Buy", "b-2");

            // The refresh after the collect reads the 3 spins stored before it.
            Assert.Equal(3, Next().Data.ProgressModel.SpinsLeft);
            Assert.Single(_server.RequestsTo("user_bonuses/b-2/collect"));
        }

        [Fact]
        public void FollowsTheServersPushesOfItsSpins()
        {
            _server.Store("state/values", "{\"powerUpSpins_42\":5}");
            Start(new Configuration());

            // The first push carries a different id; since Next then returns 4, it published no
            // state of its own.
            _server.Push(MessagingPath, Frame("n1", "powerup.notification", "{\"id\":\"other\",\"amount\":9}"));
            _server.Push(MessagingPath, Frame("n2", "powerup.notification", "{\"id\":\"PowerUp42\",\"amount\":4}"));
            Assert.Equal(4, Next().Data.ProgressModel.SpinsLeft);

            _server.Store("state/values", "{\"powerUpSpins_42\":0}");
            // A progress push with 0 spins; the state stored before it is empty too.
            _server.Push(MessagingPath, Frame("p1", "powerup.progress", "{\"powerUps\":[{\"id\":\"PowerUp42\",\"amount\":0}]}"));
            Assert.Equal(0, Next().Data.ProgressModel.SpinsLeft);
            // Out of spins: the state is read again (nothing else on offer here).
            Assert.True(Next().Data.IsEmpty);
        }

        [Fact]
        public void AMachineWhoseFeatureIsOffGetsADisabledState()
        {
            // A feature string the session was not signed in with makes the feature off.
            var state = Start(new Configuration { GameFeatureString = new GameFeatureString("power-up.other-machine") });

            Assert.False(state.Data.IsFeatureEnabled);
            // A disabled feature reads no state from the server.
            Assert.Empty(_server.RequestsTo("state/values"));
        }

        /// <summary>
        /// Signs in, subscribes to both events on the app bus, and only then publishes Initialize,
        /// so the first state cannot be missed; it returns that first state.
        /// </summary>
        private (string Event, IPowerUpData Data) Start(IPowerUpConfiguration configuration)
        {
            _session = FeatureLogin.LogIn(_app, _server, new GameFeatureString(Feature)).GetAwaiter().GetResult();
            var bus = _app.Resolve<IEventBusService>();
            bus.Subscribe<IPowerUpData>("PowerUpTopic", "Initialized", d => _published.Add(("Initialized", d)));
            bus.Subscribe<IPowerUpData>("PowerUpTopic", "Updated", d => _published.Add(("Updated", d)));
            Publish("Initialize", configuration);
            return Next();
        }

        /// <summary>
        /// Published on the host thread, where the app's bus work runs.
        /// </summary>
        private void Publish<T>(string eventName, T data) =>
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("PowerUpTopic", eventName, data));

        /// <summary>
        /// Calls the PublishSimple extension in its static form.
        /// </summary>
        private void PublishSimple(string eventName) =>
            _app.Host.Run(() => EventBus.Extensions.EventBusServiceExtensions.PublishSimple(_app.Resolve<IEventBusService>(), "PowerUpTopic", eventName));

        /// <summary>
        /// Fails the test with a message when no state arrives within five seconds.
        /// </summary>
        private (string Event, IPowerUpData Data) Next()
        {
            Assert.True(_published.TryTake(out var published, TimeSpan.FromSeconds(5)), "Nothing was published on PowerUpTopic");
            return published;
        }

        /// <summary>
        /// Builds a push envelope with the payload inserted as raw JSON; Frame("n1", "t", "{}")
        /// gives {"id":"n1","type":"t","payload":{}}.
        /// </summary>
        private static string Frame(string id, string type, string payload) =>
            $"{{\"id\":\"{id}\",\"type\":\"{type}\",\"payload\":{payload}}}";

        public void Dispose()
        {
            // The session ends on the game thread, as in the program, so no feature work is cut off half way.
            _app.Host.Run(() => _session?.Dispose());
            // The app is disposed before the server it talks to.
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }

        /// <summary>
        /// A configuration with settable feature, bonus kind, page type and game id; the defaults
        /// (feature on, bonus kind and page type NULL) offer neither a bonus nor a page.
        /// </summary>
        private class Configuration : IPowerUpConfiguration
        {
            public GameFeatureString GameFeatureString { get; set; } = new GameFeatureString(Feature);
            public BonusTypeId BonusPageTypeId { get; set; } = BonusTypeId.NULL;
            public string BonusPageName => "PowerUp42";
            public PaymentPageType PaymentPageType { get; set; } = PaymentPageType.NULL;
            public string NotificationMessageType => "powerup.notification";
            public string NotificationMessageId => "PowerUp42";
            public string ProgressMessageType => "powerup.progress";
            public string ProgressMessageName => "powerUps";
            public string ProgressMessageId => "PowerUp42";
            /// <summary>
            /// The key whose value in "state/values" gives the spins left.
            /// </summary>
            public string StatusMessageId => "powerUpSpins_42";
            public int GameId { get; set; } = 42;
        }
    }
}
