/*
 * Drives the rolling offer through a logged-in session. Each test sets which option segments the
 * server reports and publishes an event on the app's bus. It then reads the offers captured by
 * FeatureOfferTriggers and the per-card view states from IRollingOfferViewConfigurator. The
 * constructor runs in a fixed order: the payment page and the two environment settings are written
 * before TestApp.Start and the login, so the started app sees them, and Dispose clears them again.
 * Each test instance gets its own temp content root and server, and the shared App collection
 * keeps xUnit from running these classes at once.
 */
using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.FeatureOffer;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RollingOffer.API;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Extensions;
using Newtonsoft.Json.Linq;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/RollingOffer in the signed-in program: the rolling offer is triggered (to the feature offer service) after
    /// the login offers, on "RollingOffer"/ShowRollingOffer and after a purchase made from it, once its options'
    /// segments are read from the server; its cards show the first open option as ready, those before it disabled
    /// and those after it locked.
    /// </summary>
    [Collection("App")]
    public sealed class RollingOfferTests : IDisposable
    {
        /// <summary>
        /// A fresh folder name per test instance (xUnit builds one instance per test), used as the
        /// content root and removed in Dispose.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "rolling-offer-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        private readonly FeatureOfferTriggers _offers;

        public RollingOfferTests()
        {
            // Stores the ROLLING_OFFER page with three card holders, positions 0 to 2. Each holds
            // one Coins card whose single option has id 11 plus the position (11, 12, 13), cost
            // 4.99 and a 1000 amount benefit. The three holders match the three view states the
            // tests assert.
            _server.Store("payment_pages/ROLLING_OFFER", "{\"cardHolders\":[" + string.Join(",", Enumerable.Range(0, 3).Select(i =>
                "{\"positionId\":" + i + ",\"cards\":[{\"type\":\"Coins\",\"options\":[{\"optionId\":" + (11 + i) +
                ",\"cost\":4.99,\"currencyId\":1,\"mainBenefits\":[{\"skuId\":0,\"data\":{\"amount\":1000}}]}]}]}")) + "]}");
            // These settings are process-wide, so they are set before TestApp.Start below for the
            // new app to see, and are cleared in Dispose.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Logs in standalone with the rolling offer and stamp cards features; the task is
            // blocked on because an xUnit constructor cannot await.
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.RollingOffer, GameFeature.StampCards })
                .GetAwaiter().GetResult();
            // Resolved from the session scope, so it can only be built after the login has
            // returned that scope; it records each offer triggered on the service.
            _offers = new FeatureOfferTriggers(_session.Resolve<IFeatureOfferService>());
        }

        /// <summary>The segments the server answers from now on: the player's open options.</summary>
        private void OpenOptions(params GameFeature[] options) =>
            _server.Store("game_features/v2", new JObject
            {
                ["segmentIds"] = new JArray(options.Select(o => (int)o)), ["featureIds"] = new JArray()
            }.ToString());

        /// <summary>
        /// Runs the publish inside _app.Host.Run with the app's bus rather than the session's.
        /// </summary>
        private void Publish(Action<IEventBusService> publish) => _app.Host.Run(() => publish(_app.Resolve<IEventBusService>()));

        [Fact]
        public void ShowsTheOfferOnRequestWithItsCardsFromTheOpenOption()
        {
            // Second and third open, first not: the expected view is Disabled for the first, Ready
            // for the second (the first open one) and Locked for the third, even though the third
            // is open.
            OpenOptions(GameFeature.RollingOfferSecondOption, GameFeature.RollingOfferThirdOption);

            Publish(bus => bus.PublishSimple("RollingOffer", "ShowRollingOffer"));

            // Reading index 0 is only valid once exactly one offer has been recorded.
            FeatureLogin.WaitUntil(() => _offers.Triggered.Count == 1);
            var offer = _offers.Triggered[0];
            Assert.Equal(FeatureOfferType.RollingOffer, offer.Type);
            Assert.Equal(FeatureOfferDisplayType.Rolling, offer.DisplayType);
            // One view state per card holder, in position order.
            Assert.Equal(new[] { RollingOfferOptionViewType.Disabled, RollingOfferOptionViewType.Ready, RollingOfferOptionViewType.Locked },
                _session.Resolve<IRollingOfferViewConfigurator>().GetViewConfig());
        }

        [Fact]
        public void AfterTheLoginOffersItShowsOnlyWhileAnOptionIsOpenAndOnlyOnce()
        {
            OpenOptions();
            Publish(bus => bus.PublishSimple("InApps", "InAppsShown"));
            // Waiting for the second game_features/v2 request, then idling, gives the check after
            // InAppsShown time to fetch segments and trigger before the test asserts nothing was
            // triggered.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("game_features/v2").Count == 2);
            _app.Host.Idle(200);
            Assert.Empty(_offers.Triggered);

            // The login check ran once: later login offers show nothing, though an option is open now.
            OpenOptions(GameFeature.RollingOfferFirstOption);
            Publish(bus => bus.PublishSimple("InApps", "InAppsShown"));
            // Nothing is awaited here but the idle, which leaves time for a trigger that must not
            // come.
            _app.Host.Idle(300);
            Assert.Empty(_offers.Triggered);
        }

        [Fact]
        public void AfterABuyFromTheRollingOfferPageItShowsTheNextOption()
        {
            // Only the third option is open, so after the buy the expected view is Disabled,
            // Disabled, Ready.
            OpenOptions(GameFeature.RollingOfferThirdOption);

            // A buy closed from a Coins page must leave the offer untriggered; only the
            // PaymentPageType.RollingOffer close below triggers it.
            Publish(bus => bus.Publish("FeatureOffer", "FeatureOfferClosedWithBuySuccess", PaymentPageType.Coins));
            _app.Host.Idle(300);
            Assert.Empty(_offers.Triggered);

            Publish(bus => bus.Publish("FeatureOffer", "FeatureOfferClosedWithBuySuccess", PaymentPageType.RollingOffer));
            FeatureLogin.WaitUntil(() => _offers.Triggered.Count == 1);
            Assert.Equal(FeatureOfferType.RollingOffer, _offers.Triggered[0].Type);
            Assert.Equal(new[] { RollingOfferOptionViewType.Disabled, RollingOfferOptionViewType.Disabled, RollingOfferOptionViewType.Ready },
                _session.Resolve<IRollingOfferViewConfigurator>().GetViewConfig());
        }

        /// <summary>
        /// Tears down in reverse of creation: the session inside the host, then the app, the
        /// server, the process-wide settings and the folder.
        /// </summary>
        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // Nothing in this class creates _root, so Delete throws DirectoryNotFoundException, an
            // IOException, which this catch swallows.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
