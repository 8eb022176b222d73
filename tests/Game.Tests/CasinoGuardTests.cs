/*
 * These tests cover the casino guard challenge across the running app. The session logs in with
 * the CasinoGuard feature, the server answers the challenge's state and pushes messaging events,
 * and the tests find popups and widgets on the screen and tap them. The constructor only starts
 * the app. Each test calls EnterTheLobby to store the status and log in, and where the challenge
 * runs in a slot it also calls EnterAMachine before pushing a message. Message builds the push
 * envelope, Progress builds the rule engine's progress message, and RegisterTheMachinesWidget asks
 * the widget host until a widget is registered through Registrator.
 */
using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.CasinoGuard.ChallengePopup.View;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CasinoGuard.Raid.View;
using BRITEVEX.Contracts.GameState;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Widgets.API;
using BRITEVEX.CasinoGuard.Widget.View;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Server;
using SF.Common.GameState;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/CasinoGuard in the started program, started by its feature starter in the signed-in session of a player whom
    /// the segmentation gives guard-the-casino: once the lobby is up, the server's pushes start a challenge (its state
    /// read from the casino guard service on the server stand-in) and show its popups.
    /// </summary>
    [Collection("App")]
    public sealed class CasinoGuardTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test instance, removed in Dispose.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "casino-guard-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Not readonly, because EnterTheLobby sets it; it stays null in a test that never logs in,
        /// which Dispose checks.
        /// </summary>
        private ILifetimeScope _session;

        public CasinoGuardTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Only the app is started here; what is stored on the server before login differs per
            // test, so login waits for EnterTheLobby.
            _app = TestApp.Start();
        }

        /// <summary>
        /// Null when the current view context is not a ViewContext, so Find searches nothing and
        /// returns null.
        /// </summary>
        private ContainerNode Screen => _app.Resolve<IObservableViewContext>().ViewContext is ViewContext context ? context.View : null;

        /// <summary>
        /// Runs the search on the host thread; callers poll it with WaitUntil and treat null as not
        /// shown.
        /// </summary>
        private T Find<T>(string id = null) where T : AbstractNode => _app.Host.Run(() => FeatureLogin.Find<T>(Screen, id));

        /// <summary>
        /// The payload is inserted as raw JSON, not quoted. For example, Message("t", "{}") gives
        /// {"id":"m-…","type":"t","payload":{}}, with a new guid as id each time.
        /// </summary>
        private static string Message(string type, string payload) =>
            $"{{\"id\":\"m-{Guid.NewGuid():N}\",\"type\":\"{type}\",\"payload\":{payload}}}";

        /// <summary>
        /// The challenge state most tests use: 2 jars at index 0, progress 20 of 100, a raid in 600
        /// s, minBet 1, and one 5000-coin reward with bonusId b-1. Tests change it with string
        /// Replace, so the replaced text must match this exactly.
        /// </summary>
        private const string Status = "{\"id\":\"c-1\",\"jarCount\":2,\"currentJarIndex\":0,\"barSize\":100,\"barProgress\":20," +
            "\"nextRaidInSec\":600,\"timeLeftSec\":3600,\"minBet\":1,\"betMultiplier\":1,\"booster\":{\"remainingSpins\":0}," +
            "\"currentRewards\":[{\"skuId\":0,\"data\":{\"amount\":5000},\"bonusId\":\"b-1\"}]}";

        /// <summary>Signs in with guard-the-casino, popups allowed, in the lobby; the server holds the challenge's status.</summary>
        private void EnterTheLobby(string status, params GameFeatureString[] features)
        {
            // Stored before logging in, so the status is in place whenever the challenge is first
            // read.
            _server.Store("casino_guard/challenge", status);
            // CasinoGuard is always put first, and extra features from the caller are appended
            // after it.
            _session = FeatureLogin.LogIn(_app, _server, features.Prepend(GameFeatureString.CasinoGuard).ToArray()).GetAwaiter().GetResult();
            var bus = _session.Resolve<IEventBusService>();
            // Setting the view context state to Resume puts the app in the lobby state that the
            // popups need.
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Resume);
        }

        /// <summary>A machine's slot comes up, as 064's slot root controller and the machine's ready slot tell it.</summary>
        private void EnterAMachine()
        {
            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() =>
            {
                // The state holder is set to InSlot before SlotReady is published for machine 503,
                // the same machine id the widget requests use.
                _session.Resolve<IApplicationStateHolder>().ApplicationState = ApplicationState.InSlot;
                bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 503);
            });
        }

        [Fact]
        public void A_started_challenge_shows_its_intro_popup_with_the_coins_to_guard()
        {
            EnterTheLobby(Status);

            _server.Push("messaging", Message("casinoGuard.challenge.started", "{\"id\":\"c-1\",\"durationSec\":3600,\"assetId\":\"cg-intro\"}"));

            // A long timeout, since the push, the status read and the popup's loading all come
            // before it is shown.
            FeatureLogin.WaitUntil(() => Find<CasinoGuardChallengePopup>() != null, 30000);
            Assert.NotEmpty(_server.RequestsTo("casino_guard/challenge"));
            var popup = Find<CasinoGuardChallengePopup>();
            // The reward's 5000 is shown as "*5,000".
            Assert.Equal("*5,000", _app.Host.Run(() => popup._txtCoinsPrize.TextLineRenderer.Text));
        }

        /// <summary>The intro's guard says the next of its lines at each space pressed, the key coming up while the bubble
        /// changes.</summary>
        [Fact]
        public void Each_space_pressed_moves_the_guard_s_speech_on_a_line()
        {
            // Three dialog lines in the intro asset; the test expects them in this order.
            _server.Store("assets", "[{\"id\":\"cg-intro\",\"data\":[{\"name\":\"dialogLine_1\",\"type\":1,\"data\":\"One\"}," +
                "{\"name\":\"dialogLine_2\",\"type\":1,\"data\":\"Two\"},{\"name\":\"dialogLine_3\",\"type\":1,\"data\":\"Three\"}]}]");
            EnterTheLobby(Status);
            _server.Push("messaging", Message("casinoGuard.challenge.started", "{\"id\":\"c-1\",\"durationSec\":3600,\"assetId\":\"cg-intro\"}"));
            FeatureLogin.WaitUntil(() => Find<CasinoGuardChallengePopup>() != null, 30000);
            var popup = Find<CasinoGuardChallengePopup>();
            string Line() => _app.Host.Run(() => popup._txtDialog.TextBlockRenderer.Text);
            void PressSpace() => _app.Host.Run(() => _app.Game.Platform.Keyboard.Press(Monosyne.Input.Keys.Spacebar));
            // Raising TimerStarted marks the end of the popup's show animation, after which the
            // speech accepts keys.
            _app.Host.Run(() => SF.Common.UI.EventFilter.SceneEvents.Raise(popup._dialogPopup, "TimerStarted"));

            PressSpace();
            // The 1500 ms timeout is shorter than the speech's own 4 s switch, so a change within
            // it comes from the key.
            FeatureLogin.WaitUntil(() => Line() == "Two", 1500);
            // The pause separates the two presses, so the second press counts as a new one.
            System.Threading.Thread.Sleep(300);
            PressSpace();

            // Well before the speech's own 4 s switch.
            FeatureLogin.WaitUntil(() => Line() == "Three", 1500);
        }

        [Fact]
        public void A_full_raid_in_a_machine_shows_the_stash_before_it_and_is_acknowledged_when_closed()
        {
            // A full raid: no jar used, 2000 stolen, leaving 3000 of the 5000 last seen.
            // lastRaidIndex 1 becomes raidIndex 1 in the confirm request.
            _server.Store("casino_guard/challenge/processRaids", "{\"challengeId\":\"c-1\",\"nextRaidInSec\":600,\"usedJars\":0,\"lastRaidIndex\":1," +
                "\"currentRewards\":[{\"skuId\":0,\"data\":{\"amount\":3000}}],\"lastSeenRewards\":[{\"skuId\":0,\"data\":{\"amount\":5000}}]," +
                "\"stolenRewards\":[{\"skuId\":0,\"data\":{\"amount\":2000}}]}");
            _server.Store("casino_guard/challenge/raid/confirm", "{}");
            // A raid due in 2 s, so it comes soon after the machine is entered.
            EnterTheLobby(Status.Replace("\"nextRaidInSec\":600", "\"nextRaidInSec\":2"));

            // The player is in a machine when the challenge runs on (no intro), before the raid comes.
            EnterAMachine();
            _server.Push("messaging", Message("casinoGuard.challenge.inProgress", "{\"id\":\"c-1\"}"));

            FeatureLogin.WaitUntil(() => Find<CasinoGuardFullRaidPopup>() != null, 30000);
            var popup = Find<CasinoGuardFullRaidPopup>();
            // The popup shows the stash before the raid (lastSeenRewards 5000), not the 3000 left
            // after it.
            Assert.Equal("*5,000", _app.Host.Run(() => popup._txtCoinsPrize.TextRenderer.Text));
            // The raid is confirmed only when the popup is closed, not when it is shown.
            Assert.Empty(_server.RequestsTo("casino_guard/challenge/raid/confirm"));

            _app.Host.Run(() => popup._btnClose.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("casino_guard/challenge/raid/confirm").Any(), 30000);
            var confirm = _server.RequestsTo("casino_guard/challenge/raid/confirm").Single();
            Assert.Contains("\"challengeId\":\"c-1\"", confirm.Body);
            Assert.Contains("\"raidIndex\":1", confirm.Body);
        }

        /// <summary>A raid the jars stopped (a jar used, nothing stolen) shows the failed raid popup; closed, the raid is told as
        /// prevented, not as occurred, and is acknowledged.</summary>
        [Fact]
        public void A_raid_the_jars_stopped_shows_the_failed_raid_popup_and_is_acknowledged_as_prevented_when_closed()
        {
            // A jar was used and nothing was stolen, which makes this the failed raid case.
            _server.Store("casino_guard/challenge/processRaids", "{\"challengeId\":\"c-1\",\"nextRaidInSec\":600,\"usedJars\":1,\"lastRaidIndex\":1," +
                "\"currentRewards\":[{\"skuId\":0,\"data\":{\"amount\":5000}}]}");
            _server.Store("casino_guard/challenge/raid/confirm", "{}");
            EnterTheLobby(Status.Replace("\"nextRaidInSec\":600", "\"nextRaidInSec\":2"));
            var told = new System.Collections.Generic.List<string>();
            var bus = _session.Resolve<IEventBusService>();
            // The handlers may run off the test thread, so the list is locked both when adding and
            // when reading.
            using var prevented = bus.SubscribeSimple("CasinoGuard.Topic", "CasinoGuard.RaidPreventedEvent", () => { lock (told) told.Add("prevented"); });
            using var occurred = bus.SubscribeSimple("CasinoGuard.Topic", "CasinoGuard.RaidOccurredEvent", () => { lock (told) told.Add("occurred"); });
            EnterAMachine();
            _server.Push("messaging", Message("casinoGuard.challenge.inProgress", "{\"id\":\"c-1\"}"));

            FeatureLogin.WaitUntil(() => Find<CasinoGuardFailedRaidPopup>() != null, 30000);
            // A stopped raid must not also show the full raid popup.
            Assert.Null(Find<CasinoGuardFullRaidPopup>());
            _app.Host.Run(() => Find<CasinoGuardFailedRaidPopup>()._btnClose.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("casino_guard/challenge/raid/confirm").Any(), 30000);
            Assert.Contains("\"raidIndex\":1", _server.RequestsTo("casino_guard/challenge/raid/confirm").Single().Body);
            // The test expects exactly one event, prevented, and no occurred.
            lock (told)
                Assert.Equal(new[] { "prevented" }, told);
        }

        /// <summary>The full raid popup offers the booster of the store's generic page (its sku 200050, 10 spins); its button buys
        /// it with the second currency and closes the popup.</summary>
        [Fact]
        public void A_full_raid_s_booster_is_bought_with_the_second_currency()
        {
            _server.Store("casino_guard/challenge/processRaids", "{\"challengeId\":\"c-1\",\"nextRaidInSec\":600,\"usedJars\":0,\"lastRaidIndex\":1," +
                "\"currentRewards\":[{\"skuId\":0,\"data\":{\"amount\":3000}}],\"lastSeenRewards\":[{\"skuId\":0,\"data\":{\"amount\":5000}}]," +
                "\"stolenRewards\":[{\"skuId\":0,\"data\":{\"amount\":2000}}]}");
            _server.Store("casino_guard/challenge/raid/confirm", "{}");
            // The booster option on the generic page costs 25 in currency 2, with page attribute
            // 55.
            _server.Store("payment_pages/GenericStore", "{\"pageId\":8,\"cardHolders\":[{\"positionId\":1,\"cards\":[{\"options\":[{\"optionId\":1," +
                "\"pageAttributeId\":55,\"cost\":25,\"currencyId\":2,\"mainBenefits\":[{\"skuId\":200050,\"data\":{\"spinCount\":10}}]}]}]}]}");
            _server.Store("second_currency/buy", "{\"result\":\"Success\"}");
            EnterTheLobby(Status.Replace("\"nextRaidInSec\":600", "\"nextRaidInSec\":2"));
            EnterAMachine();
            _server.Push("messaging", Message("casinoGuard.challenge.inProgress", "{\"id\":\"c-1\"}"));

            FeatureLogin.WaitUntil(() => Find<CasinoGuardFullRaidPopup>() != null, 30000);
            var popup = Find<CasinoGuardFullRaidPopup>();
            // The booster's price shown is the option's cost.
            Assert.Equal("25", _app.Host.Run(() => popup._txtFasterHoney.TextRenderer.Text));
            _app.Host.Run(() => popup._btnEarnHoney.Tap());

            FeatureLogin.WaitUntil(() => Find<CasinoGuardFullRaidPopup>() == null, 30000);
            // Exactly one buy request is made; its unescaped body names the option's page
            // attribute and the raid popup as source.
            var buy = Uri.UnescapeDataString(Assert.Single(_server.RequestsTo("second_currency/buy")).Body);
            Assert.Contains("page_attribute_id=55", buy);
            Assert.Contains("source=CasinoGuardRaid", buy);
        }

        /// <summary>A challenge running on with its next raid more than the login's alert time away shows the raid alert; its
        /// booster (the store's generic page) is bought with the second currency and the alert closes.</summary>
        [Fact]
        public void The_raid_alert_s_booster_is_bought_with_the_second_currency()
        {
            _server.Store("payment_pages/GenericStore", "{\"pageId\":8,\"cardHolders\":[{\"positionId\":1,\"cards\":[{\"options\":[{\"optionId\":1," +
                "\"pageAttributeId\":56,\"cost\":30,\"currencyId\":2,\"mainBenefits\":[{\"skuId\":200050,\"data\":{\"spinCount\":10}}]}]}]}]}");
            _server.Store("second_currency/buy", "{\"result\":\"Success\"}");
            // The unchanged Status has the next raid 600 s away, which makes the alert show.
            EnterTheLobby(Status);
            _server.Push("messaging", Message("casinoGuard.challenge.inProgress", "{\"id\":\"c-1\"}"));

            FeatureLogin.WaitUntil(() => Find<CasinoGuardRaidAlertPopup>() != null, 30000);
            var popup = Find<CasinoGuardRaidAlertPopup>();
            // The alert's price, 30, comes from this test's page option with attribute 56.
            Assert.Equal("30", _app.Host.Run(() => popup._txtFasterHoney.TextRenderer.Text));
            _app.Host.Run(() => popup._btnEarnHoney.Tap());

            FeatureLogin.WaitUntil(() => Find<CasinoGuardRaidAlertPopup>() == null, 30000);
            var buy = Uri.UnescapeDataString(Assert.Single(_server.RequestsTo("second_currency/buy")).Body);
            Assert.Contains("page_attribute_id=56", buy);
            // The source names the alert, not the raid popup, which tells the two buy paths apart.
            Assert.Contains("source=CasinoGuardRaidAlert", buy);
        }

        [Fact]
        public void Spins_in_a_machine_move_the_challenge_progress_and_an_older_message_is_ignored()
        {
            EnterTheLobby(Status);
            var bus = _session.Resolve<IEventBusService>();
            // A concurrent queue, since bus callbacks may arrive on another thread than the
            // test's.
            var seen = new System.Collections.Concurrent.ConcurrentQueue<CasinoGuardProgressModel>();
            using (bus.Subscribe<CasinoGuardProgressModel>("CasinoGuard.Topic", "CasinoGuard.ProgressUpdated", seen.Enqueue))
            {
                EnterAMachine();
                _server.Push("messaging", Message("casinoGuard.challenge.inProgress", "{\"id\":\"c-1\"}"));

                // The machine's challenge listens once its status is read again: a spin's progress is sent until it is heard.
                var timestamp = 100;
                // The loop gives up after 30 s. Each round pushes the same progress with a rising
                // timestamp, starting at 101.
                var stopwatch = System.Diagnostics.Stopwatch.StartNew();
                while (seen.IsEmpty && stopwatch.ElapsedMilliseconds < 30000)
                {
                    _server.Push("messaging", Progress(60, 1, ++timestamp));
                    System.Threading.Thread.Sleep(300);
                }
                // The first update heard is the pushed bar progress 60 at jar 1.
                Assert.Equal((60d, 1), seen.Select(m => (m.BarProgress, m.CurrentJarIndex)).First());
                // The wait lets late repeats from the loop arrive before the count is taken as the
                // baseline.
                System.Threading.Thread.Sleep(500);
                var heard = seen.Count;

                // Timestamp 10 is older than any sent so far (all at least 101), so this message
                // must be ignored. The next one, at timestamp + 100, is newer.
                _server.Push("messaging", Progress(40, 0, 10));
                _server.Push("messaging", Progress(80, 2, timestamp + 100));

                FeatureLogin.WaitUntil(() => seen.Count == heard + 1, 30000);
                System.Threading.Thread.Sleep(300);
                // Only the newer message, (80, 2), follows the baseline.
                Assert.Equal(new[] { (80d, 2) }, seen.Skip(heard).Select(m => (m.BarProgress, m.CurrentJarIndex)).ToArray());
            }
        }

        [Fact]
        public void A_completed_challenge_s_collect_button_collects_its_coin_rewards_and_flies_their_coins()
        {
            // The collect answer for bonus b-9: 7000 coins.
            _server.Store("user_bonuses/b-9/collect", "{\"skuUnitResults\":[{\"skuUnit\":{\"skuId\":\"Coins\",\"skuData\":{\"amount\":7000}}}]}");
            EnterTheLobby(Status);
            var bus = _session.Resolve<IEventBusService>();
            var flown = new System.Collections.Concurrent.ConcurrentQueue<double>();
            using var coins = bus.Subscribe<BRITEVEX.CoinsFlyAnimation.Api.Settings.CoinsFlyFixedAnimationParameters>("BRITEVEX.Arena:Coins", "StartCoinsAnimation",
                p => flown.Enqueue(p.CoinsDecreaseDelta));

            // Only the first reward has a bonusId, so only b-9 is collected, and the 100-coin
            // reward makes no request.
            _server.Push("messaging", Message("casinoGuard.challenge.completed", "{\"id\":\"c-1\",\"assetId\":\"cg-end\",\"rewards\":[" +
                "{\"skuId\":0,\"data\":{\"amount\":7000},\"bonusId\":\"b-9\"},{\"skuId\":0,\"data\":{\"amount\":100}}]}"));

            // The popup's show animation ends (its scene's timer mark); the collect button answers once the guard's speech
            // has ended and the rewards are shown.
            FeatureLogin.WaitUntil(() => Find<CasinoGuardChallengePopup>() != null, 30000);
            _app.Host.Run(() => SF.Common.UI.EventFilter.SceneEvents.Raise(Find<CasinoGuardChallengePopup>()._dialogPopup, "TimerStarted"));
            // Taps are repeated because the button answers only after the speech ends and the
            // rewards show; ?. skips a round in which the popup is gone.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Find<CasinoGuardChallengePopup>()?._btnCollect.Tap());
                System.Threading.Thread.Sleep(300);
                return !flown.IsEmpty;
            }, 30000);
            Assert.Single(_server.RequestsTo("user_bonuses/b-9/collect"));
            // Exactly one fly animation, for the 7000 collected.
            Assert.Equal(7000d, flown.Single());
        }

        /// <summary>
        /// A lost challenge with a deluxe offer: once the losing popup is touched closed, the offer shows the store's page;
        /// after the guard's lines and the jars, its accept buys it in the store and flies the page's coins.
        /// </summary>
        [Fact]
        public void A_lost_challenge_s_deluxe_offer_is_bought_in_the_store_and_flies_its_coins()
        {
            // The option's mobileProductName guard_1 ties it to the billing product, and its 50000
            // coins are what is flown. The same option is listed both at page level and in a card.
            const string option = "{\"optionId\":1,\"pageAttributeId\":77,\"mobileProductName\":\"guard_1\",\"cost\":4.99,\"currencyId\":0," +
                "\"mainBenefits\":[{\"skuId\":0,\"data\":{\"amount\":50000}}]}";
            _server.Store("payment_pages/CasinoGuard", "{\"pageId\":7,\"options\":[" + option + "],\"cardHolders\":[{\"positionId\":1,\"cards\":[{\"options\":[" + option + "]}]}]}");
            _server.Store("transaction/create", "{\"result\":\"OK\",\"transactionId\":\"tx-1\"}");
            _server.Store("purchase/verify", "{\"result\":\"OK\",\"balance\":1000}");
            // The billing object is reset first so products from other tests are gone, then given
            // guard_1 at $4.99.
            Android.BillingClient.Api.PlayBillingStandIn.Reset();
            Android.BillingClient.Api.PlayBillingStandIn.AddProduct("guard_1", "inapp", "$4.99", "USD");
            EnterTheLobby(Status);
            var flown = new System.Collections.Concurrent.ConcurrentQueue<double>();
            using var coins = _session.Resolve<IEventBusService>().Subscribe<BRITEVEX.CoinsFlyAnimation.Api.Settings.CoinsFlyFixedAnimationParameters>(
                "BRITEVEX.Arena:Coins", "StartCoinsAnimation", p => flown.Enqueue(p.CoinsDecreaseDelta));

            // No rewards, only a deluxe offer, so closing the losing popup leads to the offer.
            _server.Push("messaging", Message("casinoGuard.challenge.completed", "{\"id\":\"c-1\",\"assetId\":\"cg-end\",\"rewards\":[]," +
                "\"deluxeOffer\":{\"jars\":2,\"multiplier\":2}}"));

            FeatureLogin.WaitUntil(() => Find<CasinoGuardChallengePopup>() != null, 30000);
            _app.Host.Run(() => SF.Common.UI.EventFilter.SceneEvents.Raise(Find<CasinoGuardChallengePopup>()._dialogPopup, "TimerStarted"));
            // The losing popup is touched closed repeatedly until the offer popup appears.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Find<CasinoGuardChallengePopup>()?._touchScreen.Touch(new Monosyne.Events.UpEvent()));
                System.Threading.Thread.Sleep(300);
                return Find<BRITEVEX.CasinoGuard.DeluxeOffer.View.CasinoGuardDeluxeOfferPopup>() != null;
            }, 60000);
            // Makes the next purchase in billing succeed, before accept starts it.
            Android.BillingClient.Api.PlayBillingStandIn.PayNextPurchase();
            // StartTouch on the offer starts its screen past the guard's lines and the jars.
            _app.Host.Run(() => SF.Common.UI.EventFilter.SceneEvents.Raise(Find<BRITEVEX.CasinoGuard.DeluxeOffer.View.CasinoGuardDeluxeOfferPopup>()._deluxeOffer, "StartTouch"));
            // Touching and accepting are repeated until coins fly, since accept answers only once
            // the offer screen is up.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() =>
                {
                    var offer = Find<BRITEVEX.CasinoGuard.DeluxeOffer.View.CasinoGuardDeluxeOfferPopup>();
                    offer?._touchScreen.Touch(new Monosyne.Events.UpEvent());
                    offer?._offerScreenbtnAccept.Tap();
                });
                System.Threading.Thread.Sleep(300);
                return !flown.IsEmpty;
            }, 60000);
            // The purchase is verified exactly once, and the page's 50000 coins fly.
            Assert.Single(_server.RequestsTo("purchase/verify"));
            Assert.Equal(50000d, flown.Single());
        }

        /// <summary>In a machine where the challenge runs on, the widget host asks for the widget until it is registered.</summary>
        private object RegisterTheMachinesWidget()
        {
            EnterAMachine();
            // The inProgress push makes the challenge re-read its status, which it needs to offer
            // a widget.
            _server.Push("messaging", Message("casinoGuard.challenge.inProgress", "{\"id\":\"c-1\"}"));
            var registered = new System.Collections.Concurrent.ConcurrentQueue<object>();
            var registrator = new Registrator(registered);
            var bus = _session.Resolve<IEventBusService>();

            FeatureLogin.WaitUntil(() =>
            {
                // The request carries the view context, the registrator, the CasinoGuard widget
                // type, the MAIN flow and machine 503 from EnterAMachine.
                _app.Host.Run(() => bus.Publish("Widgets", "GetWidgetContent", new GetWidgetRequest(
                    _app.Resolve<IObservableViewContext>().ViewContext, registrator, new[] { WidgetType.CasinoGuard }, WidgetFlow.MAIN, 503)));
                System.Threading.Thread.Sleep(300);
                return !registered.IsEmpty;
            }, 30000);
            // Single fails if more than one widget was registered.
            return registered.Single();
        }

        [Fact]
        public void The_machines_widget_asked_for_is_the_running_challenge_s()
        {
            EnterTheLobby(Status);

            Assert.IsType<CasinoGuardWidgetView>(RegisterTheMachinesWidget());
        }

        /// <summary>The widget follows the machine's bets, as the widget monitor hears them: a bet under the challenge's minimum (the
        /// lower of its minimum bet and its share of the machine's top bet) locks the widget's progress, a bet at it unlocks it.</summary>
        [Fact]
        public void The_machines_widget_locks_its_progress_while_the_bet_is_under_the_challenge_s_minimum()
        {
            // With minBet 500, a bet of 100 is expected to lock the progress and a bet of 500 to
            // unlock it.
            EnterTheLobby(Status.Replace("\"minBet\":1,\"betMultiplier\":1", "\"minBet\":500,\"betMultiplier\":1"));
            var widget = Assert.IsType<CasinoGuardWidgetView>(RegisterTheMachinesWidget());
            var bus = _session.Resolve<IEventBusService>();
            // The lock shows in the chains node's active state id.
            string Chains() => _app.Host.Run(() => widget._chains.StateMachine.ActiveState.Id);

            _app.Host.Run(() =>
            {
                // The top bet is sent before the bet, since the challenge's minimum depends on it.
                bus.Publish("BRITEVEX.Machines:MachinesActivity", "AvailableMaxTotalBetChanged", 1000d);
                bus.Publish("BRITEVEX.Machines:MachinesActivity", "TotalBetChanged", 100d);
            });
            FeatureLogin.WaitUntil(() => Chains() == "lock");

            _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:MachinesActivity", "TotalBetChanged", 500d));
            FeatureLogin.WaitUntil(() => Chains() != "lock");
        }

        /// <summary>The machine's widget counts down to the next raid; the challenge told again with no raid to come hides the
        /// count.</summary>
        [Fact]
        public void The_machines_widget_hides_its_raid_count_once_no_raid_is_to_come()
        {
            EnterTheLobby(Status);
            var widget = Assert.IsType<CasinoGuardWidgetView>(RegisterTheMachinesWidget());
            string Timer() => _app.Host.Run(() => widget._timer.StateMachine.ActiveState.Id);
            // With the next raid 600 s away, the count is shown.
            FeatureLogin.WaitUntil(() => Timer() == "showTimer", 30000);

            // The server's state is replaced with no raid to come, and the push makes the
            // challenge read it again.
            _server.Store("casino_guard/challenge", Status.Replace("\"nextRaidInSec\":600", "\"nextRaidInSec\":0"));
            _server.Push("messaging", Message("casinoGuard.challenge.inProgress", "{\"id\":\"c-1\"}"));

            FeatureLogin.WaitUntil(() => Timer() == "hideTimer", 30000);
        }

        /// <summary>The machine's widget tapped shows the running challenge's info popup: the coins to guard and the booster at the
        /// price of the store's generic page; its close button closes it.</summary>
        [Fact]
        public void The_machines_widget_tapped_shows_the_challenge_s_info_popup_with_its_stash_and_booster()
        {
            _server.Store("payment_pages/GenericStore", "{\"pageId\":8,\"cardHolders\":[{\"positionId\":1,\"cards\":[{\"options\":[{\"optionId\":1," +
                "\"pageAttributeId\":56,\"cost\":30,\"currencyId\":2,\"mainBenefits\":[{\"skuId\":200050,\"data\":{\"spinCount\":10}}]}]}]}]}");
            EnterTheLobby(Status);
            var widget = Assert.IsType<CasinoGuardWidgetView>(RegisterTheMachinesWidget());

            _app.Host.Run(() => widget._btnGuardWidget.Tap());

            FeatureLogin.WaitUntil(() => Find<CasinoGuardChallengeInfoPopup>() != null, 30000);
            var popup = Find<CasinoGuardChallengeInfoPopup>();
            // The price arrives after the popup opens, so it is polled rather than read once.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => popup._txtPowerUp.TextRenderer.Text) == "30", 30000);
            Assert.Equal("*5,000", _app.Host.Run(() => popup._txtCoinsPrize.TextRenderer.Text));
            _app.Host.Run(() => popup._btnClose.Tap());
            FeatureLogin.WaitUntil(() => Find<CasinoGuardChallengeInfoPopup>() == null, 30000);
        }

        /// <summary>With the push notifications' switch, the info button of the challenge's info popup opens the info pages, whose
        /// toggle shows the player's setting read from the casino guard service; the toggle switched, closing the pages saves the
        /// setting on the service.</summary>
        [Fact]
        public void The_info_pages_toggle_shows_the_push_notifications_setting_and_saves_its_change_when_closed()
        {
            // Notifications are not disabled on the service, so the toggle should start "on".
            _server.Store("casino_guard/settings", "{\"pushNotificationsDisabled\":false}");
            EnterTheLobby(Status, GameFeatureString.CasinoGuardPushSwitch);
            var widget = Assert.IsType<CasinoGuardWidgetView>(RegisterTheMachinesWidget());
            _app.Host.Run(() => widget._btnGuardWidget.Tap());
            FeatureLogin.WaitUntil(() => Find<CasinoGuardChallengeInfoPopup>() != null, 30000);

            _app.Host.Run(() => Find<CasinoGuardChallengeInfoPopup>()._btnInfo.Tap());

            FeatureLogin.WaitUntil(() => Find<CasinoGuardInfoPagePopup>() != null, 30000);
            var pages = Find<CasinoGuardInfoPagePopup>();
            // The toggle stays disabled until the setting has been read.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => !pages._notifications.Disabled), 30000);
            Assert.Equal("on", _app.Host.Run(() => pages._notifications.StateMachine.ActiveState.Id));
            _app.Host.Run(() => pages._notifications.Touch(new Monosyne.Events.UpEvent()));
            // Switching alone must not save; only closing the pages sends the PUT.
            Assert.Empty(_server.RequestsTo("casino_guard/settings").Where(r => r.Method == "PUT"));
            _app.Host.Run(() => pages._btnClose.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("casino_guard/settings").Any(r => r.Method == "PUT"), 30000);
            // Switched from on, the saved value is pushNotificationsDisabled true.
            Assert.Contains("\"pushNotificationsDisabled\":true", _server.RequestsTo("casino_guard/settings").Single(r => r.Method == "PUT").Body);
        }

        /// <summary>The widget the machine's widgets panel releases (as the panel tells when it goes) is let go: the panel's next
        /// ask gets a new widget.</summary>
        [Fact]
        public void A_released_widget_is_let_go_and_the_panel_s_next_ask_gets_a_new_one()
        {
            EnterTheLobby(Status);
            var first = RegisterTheMachinesWidget();
            var bus = _session.Resolve<IEventBusService>();

            // The panel tells that its widget content is released, as it does when it goes.
            _app.Host.Run(() => bus.PublishSimple("Widgets", "WidgetContentReleased"));

            var registered = new System.Collections.Concurrent.ConcurrentQueue<object>();
            var registrator = new Registrator(registered);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => bus.Publish("Widgets", "GetWidgetContent", new GetWidgetRequest(
                    _app.Resolve<IObservableViewContext>().ViewContext, registrator, new[] { WidgetType.CasinoGuard }, WidgetFlow.MAIN, 503)));
                System.Threading.Thread.Sleep(300);
                return !registered.IsEmpty;
            }, 30000);
            Assert.IsType<CasinoGuardWidgetView>(registered.Single());
            // NotSame shows that the released widget was not handed out again.
            Assert.NotSame(first, registered.Single());
        }

        /// <summary>
        /// Records every widget view registered; unregistrations are not recorded.
        /// </summary>
        private sealed class Registrator(System.Collections.Concurrent.ConcurrentQueue<object> registered) : IWidgetRegistrator
        {
            public void RegisterWidget<TModel, TView>(TView view, TModel model) where TModel : WidgetModelBase where TView : WidgetViewBase<TModel> =>
                registered.Enqueue(view);

            public void UnregisterWidget(WidgetModelBase model)
            {
            }
        }

        /// <summary>
        /// The goal and userState are JSON strings inside the payload, and eventTsMillis orders the
        /// messages. For example, Progress(60, 1, 101) carries userState
        /// {"barSize":100,"barProgress":60,"currentJarIndex":1}.
        /// </summary>
        private static string Progress(double barProgress, int jarIndex, double timestamp) =>
            Message("RuleEngine.GoalProgressed", new Newtonsoft.Json.Linq.JObject
            {
                ["packageId"] = "casino-guard", ["ruleId"] = "305000001", ["eventTsMillis"] = timestamp, ["goal"] = "{}",
                ["userState"] = $"{{\"barSize\":100,\"barProgress\":{barProgress},\"currentJarIndex\":{jarIndex}}}"
            }.ToString());

        public void Dispose()
        {
            // _session is null when the test never called EnterTheLobby.
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            // The test's temp folder is removed along with its content.
            Directory.Delete(_root, true);
        }
    }
}
