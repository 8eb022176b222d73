using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using Android.BillingClient.Api;
using Autofac;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoStore.Contracts;
using BRITEVEX.SlotoStore.View;
using BRITEVEX.SlotoStore.View.Tiles;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.UI;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/SlotoStore in the signed-in program: asked on the bus ("BRITEVEX.SlotoStore"/"OpenSlotoStore") by a view
    /// context, the store reads its layout from its dynamic asset pack and its pages from the server, and its popup
    /// comes up on that view context with its section buttons and a tile for each coins option; a tile bought (the
    /// player pays in Play) is verified, the store closes and the coins result popup shows; a purchase the player
    /// cancels grants nothing and leaves the store open.
    /// </summary>
    [Collection("App")]
    public sealed class SlotoStoreTests : IDisposable
    {
        private const string VerifyPath = "purchase/verify";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "slotostore-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public SlotoStoreTests()
        {
            Machine15.WriteContent(_root);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            PlayBillingStandIn.Reset();
            PlayBillingStandIn.AddProduct("coins_1", "inapp", "$4.99", "USD");
            // The coins tab holds one paymentPage.coins tile with optionsAmount 1, so OpenCoins
            // finds a single coins tile.
            var grid = "{\"tabs\":[{\"tabType\":\"offers\",\"tiles\":[{\"type\":\"storeBonus\",\"size\":\"standard\"}]}," +
                "{\"tabType\":\"coins\",\"tiles\":[{\"type\":\"paymentPage.coins\",\"size\":\"standard\",\"optionsAmount\":1}]}]}";
            _server.Store("assets", "[" + Pack("101", "Background", 2, _server.BaseUrl.TrimEnd('/') + "/img/bg.png") + "," + Pack("slotoStoreTemplate", "gridTemplate", 3, grid) + "]");
            _server.Store("img/bg.png", "bg");
            // The store asks for its three page types; the coins tiles are made from the chip bundle page.
            _server.Store("getPaymentPages", "{\"pages\":[" + Page(3, PaymentPageType.ChipBundle, "coins_1", 100000) + "," +
                Page(4, PaymentPageType.Slot, "coins_2", 1) + "," + Page(5, PaymentPageType.TimeWellRefueling, "coins_3", 1) + "," +
                Page(6, PaymentPageType.TimeWellRefuelingMain, "coins_4", 1) + "]}");
            // No waiting user bonus and the next regular one an hour away, so the offers tab's
            // store-bonus tile has nothing to collect.
            _server.Store("regular_bonus", "{\"timeToNextBonusInSec\":3600,\"skuUnits\":[{\"skuId\":0,\"amount\":750}]}");
            _server.Store("user_bonuses", "{\"bonuses\":[]}");
            // The payment page the program keeps cached (its after-purchase bonus indicators are read from it).
            _server.Store("payment_pages/PaymentPageV2", "{\"cardHolders\":[]}");
            // The create reply's transactionId "tx-1" is what verify must receive, and verify's
            // balance of 1100500 is what Balance reads after a purchase.
            _server.Store("transaction/create", "{\"result\":\"OK\",\"transactionId\":\"tx-1\"}");
            _server.Store(VerifyPath, "{\"result\":\"OK\",\"balance\":1100500}");
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new GameFeature[0], GameFeatureString.SlotoStore).GetAwaiter().GetResult();
        }

        private static string Pack(string id, string name, int type, string data) =>
            new JObject { ["id"] = id, ["data"] = new JArray(new JObject { ["name"] = name, ["type"] = type, ["data"] = data }) }.ToString();

        /// <summary>
        /// Each page has one option with id 1, cost 4.99 and attribute 9, plus the given product
        /// and coin amount; the purchase test expects these values in its create request.
        /// </summary>
        private static string Page(int id, PaymentPageType type, string product, int coins) =>
            "{\"pageId\":" + id + ",\"pageTypeId\":" + (int)type + ",\"options\":[{\"optionId\":1,\"cost\":4.99,\"mobileProductName\":\"" + product +
            "\",\"pageAttributeId\":9,\"bundle\":[{\"latestSkuState\":{\"skuId\":\"0\",\"data\":{\"amount\":" + coins + "}}}]}]}";

        /// <summary>
        /// Read on the host thread each time, giving the machine view context current at that
        /// moment.
        /// </summary>
        private ViewContext Context => (ViewContext)_app.Host.Run(() => _app.Resolve<IObservableMachineViewContext>().ViewContext);

        /// <summary>
        /// The real balance from the session's balance provider, read on the host thread.
        /// </summary>
        private double Balance => _app.Host.Run(() => _session.Resolve<IBalanceProvider>().Balance.RealBalance);

        private T Shown<T>(ContainerNode root, string id = null) where T : AbstractNode
        {
            T found = null;
            // Polls until a node of type T appears under root and returns it; a null id matches a
            // node with any id.
            FeatureLogin.WaitUntil(() => (found = _app.Host.Run(() => FeatureLogin.Find<T>(root, id))) != null);
            return found;
        }

        /// <summary>
        /// The returned task is the store's result, which tests await once the popup has closed.
        /// </summary>
        private Task<PaymentPageResult> OpenStore(ViewContext context) => _app.Host.Run(() =>
            _app.Resolve<IEventBusService>().PublishRequestSafe<PaymentPageResult>("BRITEVEX.SlotoStore", "OpenSlotoStore",
                new SlotoStoreParameters { ViewContextId = context.Id }));

        /// <summary>Opens the store and goes to its coins section: the tile of its coins option, once filled.</summary>
        private SlotoStoreTile OpenCoins(ViewContext context, out Task<PaymentPageResult> visit)
        {
            visit = OpenStore(context);
            var coins = Shown<SlotoStoreNavigationButton>(context.View, "NavigationBtn_Coins");
            // The grid must exist before the coins button is tapped.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<TableNode>(context.View)) != null);
            _app.Host.Run(() => coins._btn.Tap());
            SlotoStoreTile tile = null;
            // A tile counts as ready only once its amount text is non-empty, so a tile that is
            // present but not yet filled is skipped.
            FeatureLogin.WaitUntil(() => (tile = _app.Host.Run(() => FeatureLogin.Find<SlotoStoreTile>(context.View))) != null
                && _app.Host.Run(() => tile._txtAmount.Text) != "");
            return tile;
        }

        [Fact]
        public void OpensTheStoreWithItsSectionsAndACoinsTileOnTheViewContextThatAsks()
        {
            var context = Context;

            var tile = OpenCoins(context, out _);

            Assert.NotNull(_app.Host.Run(() => FeatureLogin.Find<SlotoStorePopup>(context.View)));
            // 100000 coins appear with a thousands separator as "100,000", and the Play price
            // appears as "$ 4.99", with a space after the symbol.
            _app.Host.Run(() => Assert.Equal(("100,000", "$ 4.99"), (tile._txtAmount.Text, tile._txtBuy.Text)));
            // Only the first getPaymentPages request is checked: its pageTypeIds query must be the
            // bracketed list of the three types' integer values.
            var query = HttpUtility.ParseQueryString(_server.RequestsTo("getPaymentPages").First().Query);
            Assert.Equal("[" + string.Join(",", new[] { PaymentPageType.Slot, PaymentPageType.TimeWellRefueling, PaymentPageType.TimeWellRefuelingMain }.Select(t => (int)t)) + "]",
                query["pageTypeIds"]);
        }

        [Fact]
        public async Task ACoinsTileBoughtIsVerifiedAndItsCoinsShownInTheResultPopup()
        {
            var context = Context;
            var tile = OpenCoins(context, out var visit);
            var started = new System.Collections.Concurrent.ConcurrentQueue<SF.Common.Model.SkuId[]>();
            // Collects the SKU ids each purchase start announces; the using declaration ends the
            // subscription when the test ends.
            using var told = _app.Host.Run(() => _app.Resolve<IEventBusService>().Subscribe<SF.Common.Model.SkuId[]>("Payments", "SlotoStorePurchaseStarted", started.Enqueue));

            // The cancel test leaves out this call, and its purchase grants nothing.
            PlayBillingStandIn.PayNextPurchase();
            _app.Host.Run(() => tile._btnBuy.Tap());

            // The result popup appears at the end of the purchase, so the requests and the balance
            // checked below are already recorded.
            var popup = Shown<GenericPopup>(context.View);
            Assert.Equal(new[] { SF.Common.Model.SkuId.Coins }, Assert.Single(started));
            Assert.Equal("tx-1", HttpUtility.ParseQueryString(_server.RequestsTo(VerifyPath).Single().Body)["transaction_id"]);
            var create = HttpUtility.ParseQueryString(_server.RequestsTo("transaction/create").Single().Body);
            // These values come from Page(3, ChipBundle, "coins_1", ...): page 3, option 1,
            // attribute 9, with the source SlotoStore.
            Assert.Equal(("coins_1", "3", "1", "9", "SlotoStore"),
                (create["mobile_product_name"], create["payment_page_id"], create["option_id"], create["page_attribute_id"], create["source"]));
            Assert.Equal(1100500, Balance);
            _app.Host.Run(() => Assert.Contains("100,000", popup.Message.Text));

            _app.Host.Run(() => popup.ButtonOk.Tap());
            // The store's task completes only after the result popup is dismissed.
            var result = await visit;
            Assert.True(result.IsHandled && result.IsCoinsResult);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<SlotoStorePopup>(context.View)));
        }

        [Fact]
        public void APurchaseThePlayerCancelsGrantsNothingAndLeavesTheStoreOpen()
        {
            var context = Context;
            var before = Balance;
            var tile = OpenCoins(context, out _);

            // No PayNextPurchase precedes this tap.
            _app.Host.Run(() => tile._btnBuy.Tap());

            // Half a second of idle gives a purchase time to reach verify; none should arrive.
            _app.Host.Idle(500);
            Assert.Empty(_server.RequestsTo(VerifyPath));
            Assert.Equal(before, Balance);
            Assert.NotNull(_app.Host.Run(() => FeatureLogin.Find<SlotoStorePopup>(context.View)));
        }

        [Fact]
        public async Task ThePaymentPageAFeatureOpensIsTheStoreAndClosingItBuysNothing()
        {
            // The feature's opener is added as a controller on the lobby's root view context, and
            // its Result task is awaited after the store is closed.
            var lobby = _session.Resolve<IModulesOrchestrator>();
            var root = ((ViewContext)lobby.RootViewContext).View;
            var visit = _app.Host.Run(() =>
            {
                var opener = new PaymentPageFaceliftTests.PageOpener(_session.Resolve<ICommandFactory>());
                opener.SetViewContext(lobby.RootViewContext);
                lobby.AddController(opener);
                return opener.Result.Task;
            });

            // The store, not the facelift popup, is what comes up.
            var store = Shown<SlotoStorePopup>(root);
            _app.Host.Run(() => store._closeBtn.Tap());

            var result = await visit;
            // Closing reports neither a handled result nor a coins result.
            Assert.False(result.IsHandled || result.IsCoinsResult);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<SlotoStorePopup>(root)));
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<BRITEVEX.PaymentPageFacelift.View.PaymentPageFaceliftPopup>(root)));
            Assert.Empty(_server.RequestsTo("transaction/create"));
        }

        [Fact]
        public void Buy_coins_in_a_machine_the_balance_cannot_pay_opens_the_store_on_the_machine()
        {
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
            _app.Resolve<DynamicConfig.DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            Machine15.Load(_app, _server, _session, balance: 50);
            var screen = ((ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext).View;

            // A spin of 100 on a balance of 50: the not-enough-coins popup; the player taps Buy Coins.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
            var popup = Shown<BRITEVEX.Machines.UI.Popups.OutOfCoins.NotEnoughCoinsPopup>(screen);
            // The Buy Coins button is found by its id BuyCoinsBtn inside the popup.
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(popup, "BuyCoinsBtn").Tap());

            // Passing needs only the store popup to show up on the lobby screen's view.
            Shown<SlotoStorePopup>(screen);
        }

        [Fact]
        public void A_coins_tile_of_the_play_catalog_that_the_run_gives_reaches_the_play_dialog()
        {
            // Set before Reset and OpenCoins. The finally clears it even when the test fails, so
            // it cannot reach other tests.
            Environment.SetEnvironmentVariable("GAME_SETTING_billing_products", "[{\"productId\":\"coins_1\",\"price\":\"$4.99\",\"currency\":\"USD\"}]");
            try
            {
                // Play's catalog as the run's setting gives it (the products a test added are gone).
                PlayBillingStandIn.Reset();
                var tile = OpenCoins(Context, out _);

                PlayBillingStandIn.PayNextPurchase();
                _app.Host.Run(() => tile._btnBuy.Tap());

                // Exactly one verify shows the product from the setting was found and paid.
                FeatureLogin.WaitUntil(() => _server.RequestsTo(VerifyPath).Count == 1);
            }
            finally
            {
                Environment.SetEnvironmentVariable("GAME_SETTING_billing_products", null);
            }
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            PlayBillingStandIn.Reset();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
