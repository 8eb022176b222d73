/*
 * Checks the payment page's store bonus for a player with one active StoreBonus worth 750 coins. A
 * first visit waits until the remote asset store_bonus is available and then closes the page. The
 * test then subscribes to the coins fly animation on the event bus and opens the page again. On
 * this visit the bonus area shows 750, and a tap must send one collect request, set the balance to
 * the collect answer's 1000750 and start one coins flight.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Android.BillingClient.Api;
using Autofac;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PaymentPageFacelift.View;
using BRITEVEX.PaymentPageFacelift.View.StoreBonus;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using EventBus;
using Monosyne.Scene.V3;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/PaymentPageFacelift's store bonus in the signed-in program: while the player has an active store bonus and
    /// its art is at hand, the payment page shows the bonus's coins; tapped, the bonus is collected on the server, the
    /// balance takes the server's and the coins fly from the bonus's icon.
    /// </summary>
    [Collection("App")]
    public sealed class PaymentPageStoreBonusTests : IDisposable
    {
        /// <summary>
        /// The collect path carries the bonus id sb-1 from the stored user_bonuses answer.
        /// </summary>
        private const string CollectPath = "user_bonuses/sb-1/collect";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "ppf-bonus-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public PaymentPageStoreBonusTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            PlayBillingStandIn.Reset();
            _server.Store("payment_pages/standardBankOffer", "{\"cardHolders\":[{\"positionId\":0,\"cards\":[{\"type\":\"Coins\",\"options\":[" +
                "{\"optionId\":11,\"pageAttributeId\":44,\"paymentPageId\":9,\"cost\":4.99,\"currencyId\":1,\"mobileProductName\":\"coins_1\"," +
                "\"mainBenefits\":[{\"skuId\":0,\"data\":{\"amount\":1000000}}]}]}]}]}");
            // One active StoreBonus, sb-1, holding 750 coins under skuId "0".
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"sb-1\",\"bonusType\":\"StoreBonus\",\"bonusInfo\":{\"isActive\":true}," +
                "\"skuUnits\":[{\"skuId\":\"0\",\"skuData\":{\"amount\":750}}]}]}");
            // The collect answer's balance, 1000750, is what the balance provider must take.
            _server.Store(CollectPath, "{\"skuUnitResults\":[],\"balance\":1000750}");
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        private ContainerNode Root => ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        private T Shown<T>() where T : AbstractNode
        {
            T found = null;
            FeatureLogin.WaitUntil(() => (found = _app.Host.Run(() => FeatureLogin.Find<T>(Root))) != null);
            return found;
        }

        private Task<PaymentPageResult> OpenPaymentPage() => _app.Host.Run(() =>
        {
            var lobby = _session.Resolve<IModulesOrchestrator>();
            var opener = new PaymentPageFaceliftTests.PageOpener(_session.Resolve<ICommandFactory>());
            opener.SetViewContext(lobby.RootViewContext);
            lobby.AddController(opener);
            return opener.Result.Task;
        });

        [Fact]
        public async Task The_pages_store_bonus_shows_its_coins_and_a_tap_collects_them_with_the_coins_flying()
        {
            // The page asks for the bonus's art on its first visit, and shows the bonus once the art is at hand.
            var visit = OpenPaymentPage();
            // On this first visit the bonus's art is only being fetched, so the test waits for the
            // asset before closing the page.
            var page = Shown<PaymentPageFaceliftPopup>();
            FeatureLogin.WaitUntil(() => _session.Resolve<IRemoteAssetsHandler>().IsAssetsAvailable("store_bonus"));
            _app.Host.Run(() => page.XButton.Tap());
            await visit;
            // The first page must be gone, or Shown on the second visit could find it.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<PaymentPageFaceliftPopup>(Root)) == null);
            // The handler writes the counter while the test reads it in polling, so it is
            // incremented with Interlocked and read with Volatile.
            var flights = 0;
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Subscribe<CoinsFlyAnimationSettings>("BRITEVEX.Arena:Coins", "StartCoinsAnimation",
                _ => System.Threading.Interlocked.Increment(ref flights)));

            visit = OpenPaymentPage();
            var area = Shown<PaymentPageFaceliftStoreBonusButtonArea>();
            // 750 is the skuData amount of the stored bonus.
            _app.Host.Run(() => Assert.Equal("750", area._storeBtnstoreBonusTxt.TextLineRenderer.Text));
            _app.Host.Run(() => area._storeBtn.Tap());

            // The wait passes only at exactly one collect request.
            FeatureLogin.WaitUntil(() => _server.RequestsTo(CollectPath).Count == 1);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _session.Resolve<IBalanceProvider>().Balance.RealBalance) == 1000750);
            // One flight per collect; the second visit's task is left unawaited.
            FeatureLogin.WaitUntil(() => System.Threading.Volatile.Read(ref flights) == 1);
        }

        /// <summary>
        /// Same teardown as PaymentPageFaceliftTests.
        /// </summary>
        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            PlayBillingStandIn.Reset();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
