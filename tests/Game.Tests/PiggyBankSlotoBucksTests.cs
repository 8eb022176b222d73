/*
 * Runs one checkout through the piggy bank's bonus currency path. The player holds a balance
 * pushed at sign-in, and the piggy's payment page option lists an optional price under the same
 * currency id. The test opens the piggy from the top panel and takes the confirmation dialog. It
 * checks that the buy request names the option and that currency, and that the pig then breaks. No
 * store transaction is created and no purchase is verified.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using Android.BillingClient.Api;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PiggyBank.View;
using BRITEVEX.PiggyBank.View.Indicator;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoBucks.View;
using EventBus;
using Monosyne.Scene.V3;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The piggy bank at checkout, for a player with the bonus currency: a piggy whose payment page option has a price in
    /// the bonus currency asks the player whether to pay with it; the player takes it, the bonus currency is spent at the
    /// transaction service, nothing is bought in Play and the piggy breaks.
    /// </summary>
    [Collection("App")]
    public sealed class PiggyBankSlotoBucksTests : IDisposable
    {
        /// <summary>
        /// A content folder unique to each instance. `Dispose` deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "piggy-bucks-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public PiggyBankSlotoBucksTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Play billing state is shared and is reset before the product is added, so nothing
            // from another test remains.
            PlayBillingStandIn.Reset();
            PlayBillingStandIn.AddProduct("piggy_1", "inapp", "$4.99", "USD");
            _server.Store("v2/7", "{\"balance\":250000,\"goal\":1000000,\"piggyCap\":2000000}");
            _server.Store("v2/7/token", "{\"token\":\"pt-1\"}");
            // `optionalPrices` gives this option a cost of 5 under currency id 10005, besides its
            // price of 4.99 in currency 0.
            _server.Store("payment_pages/Piggy", "{\"pageId\":5,\"options\":[{\"optionId\":1,\"pageAttributeId\":77," +
                "\"mobileProductName\":\"piggy_1\",\"cost\":4.99,\"currencyId\":0,\"optionalPrices\":{\"10005\":{\"cost\":5}}}]}");
            _server.Store("transaction/create", "{\"result\":\"OK\",\"transactionId\":\"tx-1\"}");
            _server.Store("second_currency/buy", "{\"result\":\"Success\"}");
            _server.Store("user_score/coins", "1250000");
            _app = TestApp.Start();
            // Signs in with the piggy, the piggy bank and the bonus currency features.
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone,
                new[] { GameFeature.Piggy, GameFeature.PiggyBank, GameFeature.SlotoBucks }, GameFeatureString.SlotoBucks).GetAwaiter().GetResult();
            var balance = _session.Resolve<BRITEVEX.SecondCurrency.API.ISecondCurrencyBalanceService>();
            // Pushes a balance update of 20 for currency 10005.
            _server.Push("messaging", "{\"id\":\"b1\",\"type\":\"ips.balance.update\",\"payload\":" +
                "{\"delta\":20,\"newBalance\":20,\"timestamp\":1000,\"currencyId\":10005,\"eventType\":\"PURCHASE\"}}");
            // Waits until the update is read as the player's balance, so the bonus currency is
            // held before any test opens the popup.
            FeatureLogin.WaitUntil(() => balance.GetCurrencyBalance(BRITEVEX.Payments.API.Model.CurrencyId.SlotoBucks) == 20);
        }

        /// <summary>
        /// The view tree's root, found through the orchestrator's root view context.
        /// </summary>
        private ContainerNode Root => ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        private T Shown<T>() where T : AbstractNode
        {
            T found = null;
            // `Find` runs on the host, and polling repeats until a node of type `T` is in the
            // tree.
            FeatureLogin.WaitUntil(() => (found = _app.Host.Run(() => FeatureLogin.Find<T>(Root))) != null);
            return found;
        }

        [Fact]
        public void The_piggy_paid_with_the_bonus_currency_the_player_takes_breaks_with_nothing_bought_in_play()
        {
            var container = _app.Host.Run(() => new ContainerNode(_app.Game));
            // The top panel announces its container under "PiggyBankModule", and the piggy's
            // indicator is added into it.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Arena:TopPanel", "TopPanelInitialized",
                new Dictionary<string, ContainerNode> { ["PiggyBankModule"] = container }));
            PiggyBankButtonView indicator = null;
            FeatureLogin.WaitUntil(() => (indicator = _app.Host.Run(() => container.Children.OfType<PiggyBankButtonView>().FirstOrDefault())) != null);
            _app.Host.Run(() => indicator._piggyBtn.Tap());
            var popup = Shown<BuyBreakPiggyBankPopup>();
            // The popup shows the stored balance of 250000 with thousands separators.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => popup._pigCoin.TextLineRenderer.Text) == "250,000");

            _app.Host.Run(() => popup._breakBtn.Tap());
            var confirm = Shown<ConfirmationDialogView>();
            // The dialog's "use it" button accepts paying with the bonus currency.
            _app.Host.Run(() => confirm._btnUseIt.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("second_currency/buy").Count == 1);
            var buy = HttpUtility.ParseQueryString(_server.RequestsTo("second_currency/buy")[0].Body);
            // The buy request names the option's `pageAttributeId` of 77 and the currency id of
            // its optional price.
            Assert.Equal(("77", "10005"), (buy["page_attribute_id"], buy["currency_id"]));
            // A disabled break button means the popup has switched to breaking the pig.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => popup._breakBtn.Disabled));
            FeatureLogin.WaitUntil(() =>
            {
                // The pig is tapped every 400 ms until the popup closes, within a 30000 limit.
                _app.Host.Run(() => popup._pigBtn.Tap());
                System.Threading.Thread.Sleep(400);
                return _app.Host.Run(() => FeatureLogin.Find<BuyBreakPiggyBankPopup>(Root)) == null;
            }, 30000);
            // Neither a store transaction nor a purchase verification took place.
            Assert.Empty(_server.RequestsTo("transaction/create"));
            Assert.Empty(_server.RequestsTo("purchase/verify"));
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            PlayBillingStandIn.Reset();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // Deletion errors are ignored so that cleanup itself never fails a test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
