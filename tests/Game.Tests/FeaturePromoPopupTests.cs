/*
 * Runs the gift popup feature against a local game server whose user_bonuses answer holds two
 * second-currency gifts, g-1 and g-2, with different SKUs. After sign-in, nothing is shown until a
 * test publishes the top panel's view context on the bus. Then the popup appears for the gift
 * whose SKU a feature registered, and tapping collect calls that gift's collect path. The tests
 * check the bus completion message, the requests made, the bonus service's remaining list, and the
 * error popup shown when a collect grants nothing.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.FeaturePromoPopup.View;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.UserBonuses.API;
using EventBus;
using Monosyne.Scene.V3;
using Server;
using SF.Common.Model;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/FeaturePromoPopup in the signed-in program: once the top panel gives its view context, the premium-currency
    /// gifts the player has, for the SKUs a feature registered over the bus (the second currency's), are shown one at a
    /// time and collected from the bonus service when the player takes them; a collect that grants nothing says so.
    /// </summary>
    [Collection("App")]
    public sealed class FeaturePromoPopupTests : IDisposable
    {
        /// <summary>
        /// A separate temporary content folder per fixture instance, removed in Dispose.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "feature-promo-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public FeaturePromoPopupTests()
        {
            // Set before TestApp.Start so the app reads this fixture's folder and server address
            // at startup.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Both gifts exist before sign-in so the bonus service loads them with the session;
            // only g-1's SKU is expected to be shown.
            _server.Store("user_bonuses", "{\"bonuses\":[" + Gift("g-1", "SlotoBucksSync") + "," + Gift("g-2", "Coins") + "]}");
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Builds one gift of type SecondCurrencyGift with a single SKU unit and an amount of 25;
        /// uniqueId is derived from the id, for example u-g-1.
        /// </summary>
        private static string Gift(string id, string sku) =>
            $"{{\"bonusId\":\"{id}\",\"uniqueId\":\"u-{id}\",\"bonusType\":\"SecondCurrencyGift\",\"skuUnits\":[{{\"skuId\":\"{sku}\"}}],\"bonusInfo\":{{\"amount\":25}}}}";

        private ContainerNode Root => ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        /// <summary>
        /// Polls Find on the host thread until a node of type T is in the view tree and returns
        /// that node.
        /// </summary>
        private T Shown<T>() where T : AbstractNode
        {
            T found = null;
            FeatureLogin.WaitUntil(() => (found = _app.Host.Run(() => FeatureLogin.Find<T>(Root))) != null);
            return found;
        }

        /// <summary>
        /// Publishes the root view context as the top panel's, the step that lets the popup be
        /// shown.
        /// </summary>
        private void TopPanelReady() => _app.Host.Run(() => _session.Resolve<IEventBusService>()
            .Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IModulesOrchestrator>().RootViewContext));

        [Fact]
        public void TheRegisteredSkusGiftIsShownAndCollectedWhenTaken()
        {
            // A collect answer that names a SKU unit counts as granting something, so no error
            // popup should follow.
            _server.Store("user_bonuses/g-1/collect", "{\"skuUnitResults\":[{\"skuUnit\":{\"skuId\":\"SlotoBucksSync\"}}]}");
            var completed = 0;
            // The subscription is disposed when the using block ends, after the single completion
            // has been counted.
            using (_session.Resolve<IEventBusService>().Subscribe<SkuId>("FeaturePromoPopup", "FeaturePromoPopupComplete", _ => Interlocked.Increment(ref completed)))
            {
                TopPanelReady();

                var popup = Shown<SecondCurrencyCollectBonusPopup>();
                // The collect request must not happen just because the popup is shown; only the
                // tap sends it.
                Assert.Empty(_server.RequestsTo("user_bonuses/g-1/collect"));
                _app.Host.Run(() => popup._btn_collect.Tap());

                FeatureLogin.WaitUntil(() => completed == 1);
            }
            Assert.Single(_server.RequestsTo("user_bonuses/g-1/collect"));
            Assert.Empty(_server.RequestsTo("user_bonuses/g-2/collect"));
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<GenericPopup>(Root)));
            // A collected gift is removed from the bonus service's available list.
            Assert.DoesNotContain(_session.Resolve<IUserBonusService>().AvailableBonuses, b => b.BonusId == "g-1");
        }

        [Fact]
        public void ACollectThatGrantsNothingShowsTheError()
        {
            // An empty skuUnitResults list is the case that grants nothing.
            _server.Store("user_bonuses/g-1/collect", "{\"skuUnitResults\":[]}");
            TopPanelReady();

            var popup = Shown<SecondCurrencyCollectBonusPopup>();
            _app.Host.Run(() => popup._btn_collect.Tap());

            var error = Shown<GenericPopup>();
            // Only part of the error text is checked, the word for the currency.
            _app.Host.Run(() => Assert.Contains("gems", error.Message.Text));
        }

        public void Dispose()
        {
            // The session scope is disposed on the host thread before the app is disposed.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
