/*
 * Runs the quick-buy offer end to end against a started app and a local game server. Each test
 * starts the app with optional dynamic config, segments and feature flags, logs in, and waits for
 * the offer's root controller. It then seeds the server's trigger reply, enters a machine, and
 * pushes triggers or waits for timed ones. The tests check the trigger ids posted to
 * offers/trigger, the panel in the machine view, buy requests and analytics events. UI reads and
 * bus publishes go through _app.Host.Run, and the process-wide settings set in the constructor are
 * cleared in Dispose.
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
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.LeftSideBar;
using BRITEVEX.QuickBuyOffer.View.Panel;
using BRITEVEX.QuickBuyOffer.View.Widget;
using BRITEVEX.Widgets.API;
using BRITEVEX.Widgets.View.Machines;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Extensions;
using EventStreaming;
using Monosyne.Scene.V3;
using PaymentPageTemplate.API.Model;
using Server;
using SF.Common.GameState;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 095's quick-buy offer in the signed-in program: triggers come from the "quick-buy.personal" push and from the
    /// time the player spends in a machine; in a ready slot a trigger goes to the personal offers service (the server
    /// stand-in), and the offer it makes is shown in the slot with its payment page's price, coins and timer, bought in
    /// the Play store stand-in (the player pays only when the test says so) and removed when bought or ended. Triggers
    /// wait while a payment page is open.
    /// </summary>
    [Collection("App")]
    public sealed class QuickBuyOfferTests : IDisposable
    {
        /// <summary>
        /// These are the server paths whose recorded requests the tests read; OfferFor seeds the
        /// trigger reply, and the two purchase tests seed the buy reply.
        /// </summary>
        private const string TriggerPath = "offers/trigger";
        private const string BuyPath = "offers/buy";

        /// <summary>
        /// A fresh folder per test instance serves as the content root and is deleted in Dispose,
        /// so runs never share files.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "quickbuy-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private TestApp _app;
        private ILifetimeScope _session;

        public QuickBuyOfferTests()
        {
            // Both variables are process-wide and must be set before Start launches the app, so
            // Dispose resets them to null.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Billing state is static, so it is cleared before the one product is added;
            // quick_buy_1 at $4.99 is the mobileProductName of payment page 7 below, which is
            // where the panel's price text comes from.
            PlayBillingStandIn.Reset();
            PlayBillingStandIn.AddProduct("quick_buy_1", "inapp", "$4.99", "USD");
            // Page 7 has a single option: pageAttributeId 31 is what the buy request must carry,
            // and amount 2500000 with discountPercentage 150 become the panel's "2.5M" coins and
            // "150" sale text.
            _server.Store("payment_pages/by_id/7", "{\"options\":[{\"pageAttributeId\":31,\"cost\":4.99,\"currencyId\":0," +
                "\"mobileProductName\":\"quick_buy_1\",\"mainBenefits\":[{\"skuId\":0,\"data\":{\"amount\":2500000,\"wasAmount\":1000000,\"discountPercentage\":150}}]}]}");
        }

        /// <summary>
        /// QuickBuyOffer is always switched on, with any extra string features added after it, and
        /// null segments means none. The method blocks until the orchestrator holds the offer's
        /// root controller, so tests act only once the feature runs.
        /// </summary>
        private void Start(IDictionary<string, object> config = null, GameFeature[] segments = null, params GameFeatureString[] features)
        {
            _app = TestApp.Start(dynamicConfig: config);
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, segments ?? new GameFeature[0],
                new[] { GameFeatureString.QuickBuyOffer }.Concat(features).ToArray()).GetAwaiter().GetResult();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("QuickBuyOfferRootController")) != null);
        }

        /// <summary>
        /// The reply is one offer, qb-1 on payment page 7, whatever trigger id is posted. With
        /// expiresInSec at 600 the timer starts near 10:00, so a few seconds later it reads
        /// "09:5x"; 2 lets the expiry test finish quickly.
        /// </summary>
        private void OfferFor(int trigger, int expiresInSec = 600) =>
            _server.Store(TriggerPath, "{\"triggered\":true,\"offers\":[{\"offerId\":\"qb-1\",\"offerTypeId\":3,\"triggerTypeId\":" + trigger +
                ",\"paymentPageId\":7,\"assetId\":\"qb_art\",\"expiresIn\":" + expiresInSec + "}]}");

        /// <summary>
        /// Entering a machine takes both the MachineReady view state and a SlotReady event carrying
        /// the id; 42 reappears as machineId in the impression event.
        /// </summary>
        private void EnterMachine(int machineId) => _app.Host.Run(() =>
        {
            _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.MachineReady;
            _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", machineId);
        });

        /// <summary>
        /// The push's payload is the bare trigger id, and the id field tells pushes apart.
        /// </summary>
        private void Push(string id, int trigger) =>
            _server.Push("messaging", $"{{\"id\":\"{id}\",\"type\":\"quick-buy.personal\",\"payload\":{trigger}}}");

        private void Publish(string topic, string name) => _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishSimple(topic, name));

        /// <summary>
        /// Each recorded trigger request body is parsed as a form and its trigger_id read, in
        /// request order; int.Parse throws if a body lacks one.
        /// </summary>
        private int[] TriggersSent() => _server.RequestsTo(TriggerPath)
            .Select(r => int.Parse(HttpUtility.ParseQueryString(r.Body)["trigger_id"])).ToArray();

        /// <summary>
        /// Only the current machine view is searched, so null means no panel is in the slot.
        /// </summary>
        private QuickBuyOfferPanel FindPanel() =>
            _app.Resolve<IObservableMachineViewContext>().ViewContext.View.FindByType<QuickBuyOfferPanel>().FirstOrDefault();

        private QuickBuyOfferPanel WaitForPanel()
        {
            QuickBuyOfferPanel panel = null;
            // The assignment inside the predicate keeps the panel that ended the wait, and that
            // panel is returned.
            FeatureLogin.WaitUntil(() => (panel = _app.Host.Run(FindPanel)) != null);
            return panel;
        }

        private IEnumerable<EventStreamEvent> Sent(string name) =>
            _app.Resolve<EventStreamingService>().SentEvents.Where(e => e.Name == name);

        [Fact]
        public void A_pushed_trigger_in_a_slot_asks_for_an_offer_and_shows_it_with_its_price_coins_and_timer()
        {
            Start();
            OfferFor(10);
            EnterMachine(42);

            Push("p1", 10);

            var panel = WaitForPanel();
            Assert.Equal(new[] { 10 }, TriggersSent());
            _app.Host.Run(() =>
            {
                // The price comes from the billing product, the coins 2500000 are shortened to
                // 2.5M, and a timer starting "09:5" is the 600 seconds less the few already spent.
                Assert.Equal("$4.99", panel._popupbtn_paytxt_pay.TextRenderer.Text);
                Assert.Equal("2.5M", panel._popuptxt_numberOfCoins.TextLineRenderer.Text);
                Assert.Equal("150", panel._txt_percentOfSale.TextRenderer.Text);
                Assert.StartsWith("09:5", panel._popuptxt_time.TextLineRenderer.Text);
            });
        }

        [Fact]
        public void A_pushed_trigger_the_offers_do_not_know_is_dropped()
        {
            Start();
            EnterMachine(42);

            // Trigger 999 is not known to the offers, so only 11 should reach the server.
            Push("p1", 999);
            Push("p2", 11);

            FeatureLogin.WaitUntil(() => _server.RequestsTo(TriggerPath).Count > 0);
            // Idling after the first request gives a late 999 request time to show up before the
            // exact check.
            _app.Host.Idle(300);
            Assert.Equal(new[] { 11 }, TriggersSent());
        }

        [Fact]
        public void The_time_in_a_machine_is_a_trigger_sent_with_the_stored_ones_once_the_check_time_is_up()
        {
            // The machine-time trigger fires after 1 s, and stored triggers are checked 2 s after
            // entry; so nothing is sent at once, then both triggers go out.
            Start(new Dictionary<string, object>
            {
                ["quick_buy_offer:time_from_enter_machine_sec"] = 1,
                ["quick_buy_offer:time_check_all_triggers_in_machine_sec"] = 2,
            });

            EnterMachine(42);

            Assert.Empty(TriggersSent());
            FeatureLogin.WaitUntil(() => _server.RequestsTo(TriggerPath).Count == 2);
            // The newest first: the machine's time (46), then the start of the app (1).
            Assert.Equal(new[] { 46, 1 }, TriggersSent());
        }

        [Fact]
        public void In_the_widgets_panel_the_offer_is_a_widget_with_its_price()
        {
            // The widgets reply lists only the quick-buy widget, so the left panel gets a single
            // widgets panel.
            _server.Store("widgets", "{\"widgetsList\":[{\"id\":" + (int)WidgetType.QuickBuyOffer + ",\"priority\":1}],\"forcedFeatureId\":0}");
            Start(null, new[] { GameFeature.InAppWidgets, GameFeature.Widgets }, GameFeatureString.QuickBuyOfferShowInWidgetPanel);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("WidgetActivationController")) != null);
            // Machine 42 is added to the games repository before the left panel is asked for that
            // machine.
            _app.Resolve<IGamesProvider>().GamesRepository.UpdateMachinesByType(new[] { new MachineModel(new MachineDto { id = 42, name = "Machine 42" }) }, "slots");
            OfferFor(10);
            EnterMachine(42);
            Push("p1", 10);
            // The offer has reached the app only once the trigger request is made; the widget is
            // asked for after that.
            FeatureLogin.WaitUntil(() => _server.RequestsTo(TriggerPath).Count == 1);

            var request = new GetLeftSidePanelRequest(_app.Resolve<IModulesOrchestrator>().RootViewContext, 42);
            // Handlers fill the request's Panels list, so the test polls its count instead of
            // using a return value.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:LeftSidePanel", "GetLeftSidePanelPlaceHolderContent", request));

            FeatureLogin.WaitUntil(() => request.Panels.Count == 1);
            var scroll = _app.Host.Run(() => FeatureLogin.Find<TableNode>(Assert.IsType<WidgetsPanelView>(request.Panels[0]).ScrollArea));
            QuickBuyOfferWidgetView widget = null;
            // Widgets are added to the scroll area's table asynchronously, so the lookup is
            // retried until one appears.
            FeatureLogin.WaitUntil(() => (widget = _app.Host.Run(() => scroll.Children.OfType<QuickBuyOfferWidgetView>().FirstOrDefault())) != null);
            _app.Host.Run(() => Assert.Equal("$4.99", widget._txt_pay.TextRenderer.Text));
        }

        [Fact]
        public void An_offer_that_ends_is_taken_off_the_slot()
        {
            Start();
            // With a 2-second expiry, the second wait ends only when the offer's end removes the
            // panel.
            OfferFor(10, expiresInSec: 2);
            EnterMachine(42);

            Push("p1", 10);
            WaitForPanel();

            FeatureLogin.WaitUntil(() => _app.Host.Run(FindPanel) == null);
        }

        [Fact]
        public void The_offer_bought_in_the_store_is_granted_by_the_server_and_leaves_the_slot()
        {
            Start();
            OfferFor(10);
            _server.Store(BuyPath, "{\"result\":\"OK\"}");
            EnterMachine(42);
            Push("p1", 10);
            var panel = WaitForPanel();
            // The panel is in the slot before its controller hands it the offer (and listens to its button).
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => panel._popupbtn_paytxt_pay.TextRenderer.Text) == "$4.99");

            // This arms the billing side to pay the next purchase; the cancel test taps without
            // it.
            PlayBillingStandIn.PayNextPurchase();
            _app.Host.Run(() => panel._popupbtn_pay.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(FindPanel) == null);
            // Single fails if the buy was posted more than once. The body must carry the offer id,
            // page attribute 31 from page 7, and purchase JSON, which is checked only for a
            // signature field.
            var buy = HttpUtility.ParseQueryString(_server.RequestsTo(BuyPath).Single().Body);
            Assert.Equal(("qb-1", "31"), (buy["offer_id"], buy["page_attribute_id"]));
            Assert.Contains("\"signature\"", buy["purchase"]);
        }

        [Fact]
        public void A_purchase_the_player_cancels_grants_nothing_and_keeps_the_offer()
        {
            Start();
            OfferFor(10);
            _server.Store(BuyPath, "{\"result\":\"OK\"}");
            EnterMachine(42);
            Push("p1", 10);
            var panel = WaitForPanel();

            // No purchase is armed, so the tap does not end in a paid purchase.
            _app.Host.Run(() => panel._popupbtn_pay.Tap());

            // The idle lets a late buy request arrive before asserting there is none, and Same
            // proves the original panel is still shown.
            _app.Host.Idle(500);
            Assert.Empty(_server.RequestsTo(BuyPath));
            Assert.Same(panel, _app.Host.Run(FindPanel));
        }

        [Fact]
        public void Stored_triggers_wait_while_a_payment_page_is_open()
        {
            Start(new Dictionary<string, object> { ["quick_buy_offer:time_check_all_triggers_in_machine_sec"] = 1 });
            EnterMachine(42);
            // The stored-trigger check, due at 1 s, falls while the page is open, so no trigger is
            // sent within the 1.5 s idle.
            Publish("PaymentPageTopic", "PaymentPageClosed");
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("PaymentPageTopic", "PaymentPageOpened", new PaymentPageTemplateModel()));

            _app.Host.Idle(1500);
            Assert.Empty(TriggersSent());

            Publish("PaymentPageTopic", "PaymentPageClosed");
            // Closing the page releases the stored trigger, and only trigger 1 goes out.
            FeatureLogin.WaitUntil(() => _server.RequestsTo(TriggerPath).Count == 1);
            Assert.Equal(new[] { 1 }, TriggersSent());
        }

        [Fact]
        public void The_trigger_the_offer_received_and_its_impression_go_to_analytics()
        {
            // A 30-second machine time keeps that trigger out of the test, so push 10 is the only
            // one sent. The impression still reports triggerTime 30, machine 42 and sale 150,
            // although the offer reply names trigger 46.
            Start(new Dictionary<string, object> { ["quick_buy_offer:time_from_enter_machine_sec"] = 30 });
            OfferFor(46);
            EnterMachine(42);

            Push("p1", 10);
            WaitForPanel();

            FeatureLogin.WaitUntil(() => Sent("QuickBuyOfferImpressionSuccessEvent").Any());
            Assert.Equal("10", Sent("QuickBuyOfferSendTriggerEvent").Single().Fields.Single(f => f.Key == "triggerId").Value);
            Assert.Equal("qb-1", Sent("QuickBuyOfferReceivedEvent").Single().Fields.Single(f => f.Key == "offerId").Value);
            var shown = Sent("QuickBuyOfferImpressionSuccessEvent").Single().Fields.ToDictionary(f => f.Key, f => f.Value);
            Assert.Equal(("30", "42", "150"), (shown["triggerTime"], shown["machineId"], shown["salePercent"]));
        }

        public void Dispose()
        {
            // Start may never have run, so the session and app are checked for null; the session
            // scope is disposed on the host before the app.
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app?.Dispose();
            _server.Dispose();
            PlayBillingStandIn.Reset();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // Failures to delete the folder are ignored, so cleanup never fails a test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
