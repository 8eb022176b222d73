/*
 * Drives the double mini-game feature through a running app, one scenario per test. Each test
 * pushes messaging frames or publishes bus events, then polls the view tree and the recorded
 * server requests until the expected popup or call appears. The constructor stores the server's
 * multipliers and payment page and adds a billing product before logging in. It then moves the
 * application state to the lobby, so the feature's controller exists before any frame arrives.
 * Offer and PlayTheSpin are the shared opening steps, and Dispose disposes the session inside the
 * host before clearing the billing products and environment variables the constructor set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using Android.BillingClient.Api;
using Autofac;
using BRITEVEX.DoubleMgap.View;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SlotoStore.Core.Model.PaymentPage;
using EventBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using Server;
using SF.Common.GameState;
using SF.Common.Model;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 047's double mini-game after a coin purchase in the signed-in program (segment and feature DoubleMgap on): the
    /// server's "mgap.purchase.enable" message offers the paid spin with the server's multipliers and the offer's payment
    /// page; the spin is bought in the store, or the offer cancelled at the server; "mgap.bonus.game.enable" opens the
    /// spins with the game's state from the server, each spin asked from the server, and the win collected shows the
    /// purchase's result with the doubled coins; a payment page offering the spin has the mini-game's assets fetched.
    /// </summary>
    [Collection("App")]
    public sealed class DoubleMgapTests : IDisposable
    {
        /// <summary>
        /// Address of the verify call, which the purchase tests check to see whether a transaction
        /// reached verification.
        /// </summary>
        private const string Verify = "purchase/verify";

        /// <summary>
        /// A fresh folder per instance, used as the content root; the GUID keeps two runs from
        /// sharing one folder, and Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "mgap-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        /// <summary>
        /// The server answers and environment variables are put in place before TestApp.Start and
        /// the login, which depend on them.
        /// </summary>
        public DoubleMgapTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Reset first, so products added by an earlier test do not carry over. mgap_1 at 1.99
            // matches the mobileProductName and cost of the page option stored below.
            PlayBillingStandIn.Reset();
            PlayBillingStandIn.AddProduct("mgap_1", "inapp", "$1.99", "USD");
            // Six multipliers, of which 20 is the largest; Offer waits for the popup's label to
            // read 20.
            _server.Store("game/multipliers", "{\"multipliers\":[1.5,2,3,5,10,20]}");
            // The option's pageAttributeId 77 equals the sourcePageAttributeId in Offer's frame,
            // and the first test checks that this page was requested with attributeId=77.
            _server.Store("payment_pages/EstimatedCurationStageEnding", "{\"pageId\":6,\"options\":[{\"optionId\":1,\"pageAttributeId\":77," +
                "\"mobileProductName\":\"mgap_1\",\"cost\":1.99,\"currencyId\":0}]}");
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.DoubleMgap }, GameFeatureString.DoubleMgap)
                .GetAwaiter().GetResult();
            // The screen on top changes (the lobby comes up): the feature's controller is built on it.
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby);
        }

        /// <summary>
        /// Re-read inside the host on every access, so each poll searches the view now on top
        /// rather than one captured earlier.
        /// </summary>
        private ContainerNode Root => _app.Host.Run(() => ((ViewContext)_app.Resolve<IObservableViewContext>().ViewContext).View);

        /// <summary>
        /// Polls with WaitUntil's default timeout, passing no timeout of its own, until a node of
        /// type T (with the given id, if any) is under Root, and returns that node.
        /// </summary>
        private T Shown<T>(string id = null) where T : AbstractNode
        {
            T found = null;
            FeatureLogin.WaitUntil(() => (found = _app.Host.Run(() => FeatureLogin.Find<T>(Root, id))) != null);
            return found;
        }

        /// <summary>
        /// The payload is inserted as raw JSON, not quoted: Frame("p1", "t", "{}") gives
        /// {"id":"p1","type":"t","payload":{}}.
        /// </summary>
        private static string Frame(string id, string type, string payload) =>
            $"{{\"id\":\"{id}\",\"type\":\"{type}\",\"payload\":{payload}}}";

        /// <summary>The server offers the spin after a coin purchase; the offer's popup comes up.</summary>
        private DoubleDoubleDoubleMiniGameAfterPurchaseView Offer()
        {
            // Ticket 42 is the value that closing the offer later sends to purchase/disable, and
            // attribute 77 selects the page option stored in the constructor.
            _server.Push("messaging", Frame("p1", "mgap.purchase.enable", "{\"sourceTransactionTicket\":42,\"sourcePageAttributeId\":77,\"purchaseEnabled\":true}"));
            var view = Shown<DoubleDoubleDoubleMiniGameAfterPurchaseView>();
            // Finding the popup is not enough; the test also waits until its label reads 20 before
            // handing the view on.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => view._txtMultiply2Spins.TextRenderer.Text) == "20");
            return view;
        }

        /// <summary>The server opens the spins (one spin left); the spin is tapped, the reels stop (the scene's loop state
        /// is entered, as its animation does) and the reward screen comes up.</summary>
        private DoublewMiniGameAfterPurchaseCollectRewardView PlayTheSpin()
        {
            // The stored answer to the state read: one spin available, over an original amount of
            // 1000.
            _server.Store("game/spin", "{\"multipliers\":[1.5,2,3,5,10,20],\"previousWinMultipliers\":[],\"maxAvailableSpins\":1,\"origTransactionAmount\":1000}");
            _server.Push("messaging", Frame("b1", "mgap.bonus.game.enable", "{\"miniGameEnabled\":true,\"miniGameId\":9}"));
            var view = Shown<DoubleDoubleDoubleMiniGameAfterPurchaseView>();
            // The first game/spin request is the state read. The spin answer is queued only after
            // it, so that the state read is never given the spin's answer.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("game/spin").Any());
            // The spin's answer (the state was read).
            _server.Enqueue("game/spin", 200, "{\"previousWinMultipliers\":[],\"winMultiplier\":3,\"finalWinMultiplier\":3,\"winAmount\":3000,\"srPoints\":5," +
                "\"origTransactionAmount\":1000,\"origTransactionCost\":1.99,\"mgapConfigurationGroupId\":1,\"reelsConfigurationList\":[[1,2,3],[1,2,3],[1,2,3]]}");

            // The tap is retried on each poll until a second game/spin request, the spin itself,
            // is recorded. In the queued answer, winAmount 3000 is the original 1000 times
            // winMultiplier 3.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => { view._spinBtn.Tap(); return true; }) && _server.RequestsTo("game/spin").Count == 2);
            DoublewMiniGameAfterPurchaseCollectRewardView reward = null;
            FeatureLogin.WaitUntil(() =>
            {
                // All three reels are posted the loop event on every poll, until the reward screen
                // is found.
                _app.Host.Run(() => { for (var i = 0; i < 3; i++) view.GetReel(i).PostStateMachineEvent("loop"); });
                return (reward = _app.Host.Run(() => FeatureLogin.Find<DoublewMiniGameAfterPurchaseCollectRewardView>(Root))) != null;
            });
            return reward;
        }

        [Fact]
        public void A_purchase_offer_from_the_server_shows_the_multipliers_and_the_price()
        {
            // The bus callback adds to this list and the test reads it, so every access takes the
            // list's lock.
            var opened = new List<PaymentPageType>();
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Subscribe<PaymentPageType>("Payments.Popup", "PaymentPopupOpened", t => { lock (opened) opened.Add(t); }));

            var view = Offer();

            Assert.Contains("1.99", _app.Host.Run(() => view._btnSpinTwicePurchaseSpinTwicePurchaseBtnTxt.TextRenderer.Text));
            // The offer's page is requested with the attribute id carried by the frame (77).
            Assert.Equal("77", HttpUtility.ParseQueryString(_server.RequestsTo("payment_pages/EstimatedCurationStageEnding").Single().Query)["attributeId"]);
            lock (opened) Assert.Equal(new[] { PaymentPageType.EstimatedCurationStageEnding }, opened);
        }

        [Fact]
        public void The_spin_is_bought_in_the_store_over_a_transaction_the_server_verifies()
        {
            // Create answers OK with tx-9, and the verify body must carry that same transaction
            // id.
            _server.Store("transaction/create", "{\"result\":\"OK\",\"transactionId\":\"tx-9\"}");
            _server.Store(Verify, "{\"result\":\"OK\"}");
            var view = Offer();

            // Without this call, as in the cancel test, the store purchase does not go through and
            // no verify request is sent.
            PlayBillingStandIn.PayNextPurchase();
            _app.Host.Run(() => view._btnSpinTwicePurchase.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo(Verify).Count == 1);
            var create = HttpUtility.ParseQueryString(_server.RequestsTo("transaction/create").Single().Body);
            // The create body carries the payment type, page attribute 77 from the frame, and
            // DoubleMgap as its source.
            Assert.Equal(("SlotoBucks", "77", "DoubleMgap"), (create["payment_type"], create["page_attribute_id"], create["source"]));
            Assert.Equal("tx-9", HttpUtility.ParseQueryString(_server.RequestsTo(Verify)[0].Body)["transaction_id"]);
        }

        [Fact]
        public void A_store_purchase_the_player_cancels_shows_the_purchase_failed_popup_and_the_offer_stays()
        {
            _server.Store("transaction/create", "{\"result\":\"OK\",\"transactionId\":\"tx-9\"}");
            var view = Offer();

            // PayNextPurchase is not called here, so the store purchase is not paid.
            _app.Host.Run(() => view._btnSpinTwicePurchase.Tap());

            var popup = Shown<BRITEVEX.CommonViews.Popups.GenericPopup>();
            Assert.Equal("Your purchase did not go through. You were not charged.", _app.Host.Run(() => popup.Message.Text));
            _app.Host.Run(() => popup.ButtonOk.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.CommonViews.Popups.GenericPopup>(Root)) == null);
            // Nothing reached verification, and the offer popup is still shown after the failure
            // popup closes.
            Assert.Empty(_server.RequestsTo(Verify));
            Assert.NotNull(_app.Host.Run(() => FeatureLogin.Find<DoubleDoubleDoubleMiniGameAfterPurchaseView>(Root)));
        }

        [Fact]
        public void A_coins_purchase_started_on_a_payment_page_shows_its_result_once_it_succeeds_after_the_offer_is_closed()
        {
            _server.Store("purchase/disable", "{}");
            var view = Offer();
            var bus = _app.Resolve<IEventBusService>();

            // A payment page's purchase starts while the offer is up; the offer closed, its end waits for that purchase.
            _app.Host.Run(() => bus.Publish("Payments", "PaymentPagePurchaseStarted", new PaymentPageTemplateCardModel()));
            _app.Host.Run(() => view._closeBtn.Tap());
            // Disable still reaches the server while the payment page's purchase is pending.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("purchase/disable").Any());
            // PurchasedAmount 5000 with mgapAvailable set; the result popup shows it as 5,000,
            // with a thousands separator.
            _app.Host.Run(() => bus.Publish("Payments", "SuccessfulCoinsPurchase", new BRITEVEX.Payments.API.Model.Result.BuyCoinsResult
            {
                PurchasedAmount = 5000, AdditionalInfo = new BRITEVEX.Payments.API.Model.Result.TransactionAdditionalInfo { mgapAvailable = true }
            }));

            var popup = Shown<BRITEVEX.CommonViews.Popups.GenericPopup>();
            Assert.Equal("5,000 coins were added to your balance.", _app.Host.Run(() => popup.Message.Text));
        }

        [Fact]
        public void Closing_the_offer_cancels_the_purchase_at_the_server()
        {
            _server.Store("purchase/disable", "{}");
            var view = Offer();

            _app.Host.Run(() => view._closeBtn.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("purchase/disable").Any());
            // Disable sends the ticket 42 taken from the purchase.enable frame.
            Assert.Equal("42", HttpUtility.ParseQueryString(_server.RequestsTo("purchase/disable").Single().Body)["sourceTransactionTicket"]);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<DoubleDoubleDoubleMiniGameAfterPurchaseView>(Root)) == null);
        }

        [Fact]
        public void Closing_the_offer_tells_the_payment_popups_it_is_closed()
        {
            _server.Store("purchase/disable", "{}");
            var closed = new List<PaymentPageType>();
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Subscribe<PaymentPageType>("Payments.Popup", "PaymentPopupClosed", t => { lock (closed) closed.Add(t); }));
            var view = Offer();
            // Opening the offer on its own publishes nothing on PaymentPopupClosed.
            lock (closed) Assert.Empty(closed);

            _app.Host.Run(() => view._closeBtn.Tap());

            // The closed event is raised from the tap's handling and may arrive later, so the test
            // polls under the lock.
            FeatureLogin.WaitUntil(() => { lock (closed) return closed.Count > 0; });
            lock (closed) Assert.Equal(new[] { PaymentPageType.EstimatedCurationStageEnding }, closed);
        }

        [Fact]
        public void A_spin_purchase_whose_transaction_the_server_refuses_shows_the_purchase_failed_popup()
        {
            // The refused create ends the flow: exactly one create request and no verify request.
            _server.Store("transaction/create", "{\"result\":\"ERROR\"}");
            var view = Offer();

            _app.Host.Run(() => view._btnSpinTwicePurchase.Tap());

            var popup = Shown<BRITEVEX.CommonViews.Popups.GenericPopup>();
            Assert.Equal("Your purchase did not go through. You were not charged.", _app.Host.Run(() => popup.Message.Text));
            Assert.Single(_server.RequestsTo("transaction/create"));
            Assert.Empty(_server.RequestsTo(Verify));
        }

        [Fact]
        public void Spins_opened_while_the_offer_is_up_refresh_that_popup_whose_back_button_no_longer_cancels()
        {
            _server.Store("purchase/disable", "{}");
            // The game state is stored before the frame arrives, so the bonus.game.enable handling
            // reads one spin over an amount of 1000.
            _server.Store("game/spin", "{\"multipliers\":[1.5,2,3,5,10,20],\"previousWinMultipliers\":[],\"maxAvailableSpins\":1,\"origTransactionAmount\":1000}");
            var view = Offer();

            _server.Push("messaging", Frame("b1", "mgap.bonus.game.enable", "{\"miniGameEnabled\":true,\"miniGameId\":9}"));

            // The popup already open is updated in place: its result text shows
            // origTransactionAmount 1000 formatted as 1,000.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => view._spinTwiceResultText.TextRenderer.Text) == "1,000");
            // Once the spins are open, the back button neither closes this popup nor sends
            // purchase/disable.
            _app.Host.Run(() => view.BackButton());
            Assert.Same(view, _app.Host.Run(() => FeatureLogin.Find<DoubleDoubleDoubleMiniGameAfterPurchaseView>(Root)));
            Assert.Empty(_server.RequestsTo("purchase/disable"));
        }

        [Fact]
        public void The_spins_opened_by_the_server_are_spun_there_until_the_last_and_the_collected_win_shows_the_doubled_coins()
        {
            var reward = PlayTheSpin();

            var state = _server.RequestsTo("game/spin")[0];
            // The state is asked with the address's default verb, the spin with PUT, both on game/spin.
            Assert.Equal(("POST", "9"), (state.Method, HttpUtility.ParseQueryString(state.Body)["miniGameId"]));
            Assert.Equal("PUT", _server.RequestsTo("game/spin")[1].Method);
            // The popup's animation reaches its count (the scene's "startCounting" event): the win is counted up.
            _app.Host.Run(() => { foreach (var filter in reward._popup.EventFilters.ToList()) filter.Handle(new Monosyne.Events.Event("startCounting")); });
            // The label shows the spin's winAmount of 3000 with a plus sign and no separator,
            // unlike the result popup's 3,000.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => reward._txtCoinstxtCoins.TextRenderer.Text) == "+3000");

            _app.Host.Run(() => reward._collectBtn.Tap());

            var popup = Shown<BRITEVEX.CommonViews.Popups.GenericPopup>();
            // The collected win is reported through the purchase result popup, with the amount
            // formatted.
            Assert.Equal("3,000 coins were added to your balance.", _app.Host.Run(() => popup.Message.Text));
            _app.Host.Run(() => popup.ButtonOk.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.CommonViews.Popups.GenericPopup>(Root)) == null);
        }

        [Fact]
        public void A_payment_page_offering_the_spin_has_the_mini_game_assets_fetched()
        {
            // A payment page with one card whose only benefit is the mg_spin SKU.
            var page = new PaymentPageTemplateModel { CardHolders = new[] { new PaymentPageTemplateCardHolderModel { Cards = new[] {
                new PaymentPageTemplateCardModel { Benefits = new[] { new PaymentPageTemplateBenefitModel { SkuId = SkuId.mg_spin } } } } } } };
            var assets = _session.Resolve<IRemoteAssetsHandler>();
            // The mini-game's assets are not available before the page is opened.
            Assert.False(assets.IsAssetsAvailable("double_mini_game_after_purchase"));

            // The event is published again on each poll until the assets report available.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("PaymentPageTopic", "PaymentPageOpened", page));
                return assets.IsAssetsAvailable("double_mini_game_after_purchase");
            });
        }

        [Fact]
        public void A_store_opened_with_the_spin_in_a_bundle_has_the_mini_game_assets_fetched()
        {
            // One store page with a single option whose bundle holds the mg_spin SKU.
            var pages = new SlotoStorePaymentPagesModel(new[] { new SlotoStorePaymentPageModel(1, 0, new[] { new SlotoStoreOptionModel(1, 1.99, 0, 0,
                "mgap_1", 0, 77, 0, SlotoStoreAlternativePriceModel.Empty, 0, new[] { new SlotoStoreBundleItemModel(new SkuModel(SkuId.mg_spin.ToStringSku(), null)) }) }) });
            var assets = _session.Resolve<IRemoteAssetsHandler>();
            Assert.False(assets.IsAssetsAvailable("double_mini_game_after_purchase"));

            // Republished on each poll, as in the payment page test, until the assets report
            // available.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("SlotoStoreEventBus.Topic", "SlotoStoreEventBus.OpenedEvent", pages));
                return assets.IsAssetsAvailable("double_mini_game_after_purchase");
            });
        }

        public void Dispose()
        {
            // The session is disposed inside the app's host, before the app itself is disposed.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            PlayBillingStandIn.Reset();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // An IOException from the delete is ignored, so a folder that cannot be removed does
            // not fail the test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
