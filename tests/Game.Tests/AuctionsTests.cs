/*
 * Drives the Auctions feature end to end: each test stores JSON answers on the server object,
 * signs in with the feature on, moves the view context's application state and then polls the
 * scene for popups while tapping their buttons. xUnit makes a new instance for each test, so each
 * test gets its own temporary content root, server and TestApp. Those are set up in the
 * constructor and torn down in Dispose. Everything that touches the program's objects goes through
 * _app.Host.Run. The tests check server requests through RequestsTo, and scene nodes through
 * FeatureLogin.Find and the recursive Count helper.
 */
using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.Auctions.Contracts;
using BRITEVEX.Auctions.View.Popup;
using BRITEVEX.Auctions.View.Sync;
using BRITEVEX.Auctions.View.Widget;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Widgets.API;
using DynamicConfig;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Server;
using SF.Common.GameState;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/Auctions in the started program, started by its feature starter in the signed-in session of a player whom the
    /// segmentation gives the auctions: the root controller's initialization fetches the auction's info from the auctions
    /// service on the server stand-in.
    /// </summary>
    [Collection("App")]
    public sealed class AuctionsTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each instance gets its own
        /// directory under the temp path. Dispose deletes it recursively.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "auctions-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public AuctionsTests()
        {
            // These are process-wide settings and must be in place before TestApp.Start. The
            // shared "App" collection keeps xUnit from running these tests in parallel with each
            // other, and Dispose clears both settings.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        [Fact]
        public void The_started_feature_fetches_the_auction_of_the_signed_in_player()
        {
            // The same JSON as the Info constant below. Its "required":3 and "collected":1 drive
            // the inventory's slot count in a later test.
            _server.Store("auctions/info", "{\"configId\":\"7\",\"status\":\"Collecting\",\"current\":{\"id\":\"vase\",\"assetId\":\"12\",\"rarity\":2," +
                "\"extraMultiplier\":0},\"ttl\":3600000,\"assetId\":\"40\",\"required\":3,\"collected\":1,\"traderLevel\":0}");

            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.Auctions).GetAwaiter().GetResult();

            // Only the first request is inspected. The session id may travel in the query or the
            // body, so the two are concatenated and searched together.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("auctions/info").Any());
            var request = _server.RequestsTo("auctions/info").First();
            Assert.Contains(_session.Resolve<BRITEVEX.Contracts.Session.IGameSession>().SessionId, request.Query + request.Body);
        }

        /// <summary>
        /// The default auction info. Tests derive variants with Replace, for example "collected" 1
        /// to 0, "Collecting" to "Ready", or the item id "vase" to "lamp".
        /// </summary>
        private const string Info = "{\"configId\":\"7\",\"status\":\"Collecting\",\"current\":{\"id\":\"vase\",\"assetId\":\"12\",\"rarity\":2," +
            "\"extraMultiplier\":0},\"ttl\":3600000,\"assetId\":\"40\",\"required\":3,\"collected\":1,\"traderLevel\":0}";

        /// <summary>Signs in with the auctions on, the screen in the lobby (or a machine), and waits for the auction's info.</summary>
        private void StartInTheLobby(ApplicationState state = ApplicationState.Lobby, string info = Info)
        {
            // Stored before login, so that the fetch made while the feature starts already finds
            // an answer.
            _server.Store("auctions/info", info);
            // The item's pack (its asset id): its texts and images.
            _server.Store("cdn/vase.png", "V");
            // An unclosed JSON object that ends at "name":, so each use below appends a quoted
            // name and the closing brace. A trailing '/' is trimmed from BaseUrl so that the path
            // joins with exactly one slash.
            var image = "{\"type\":2,\"data\":\"" + _server.BaseUrl.TrimEnd('/') + "/cdn/vase.png\",\"name\":";
            // Pack "12" (the current item's assetId) holds five entries of texts and images. Pack
            // "40" (the auction's assetId) holds four image entries, two of which are the info
            // pages counted by the info screen test.
            _server.Store("assets", "[{\"id\":\"12\",\"data\":[{\"name\":\"challenge_item_name\",\"type\":1,\"data\":\"Vase\"}," +
                "{\"name\":\"challenge_item_rarity_name\",\"type\":1,\"data\":\"Rare\"},{\"name\":\"challenge_item_rarity_color\",\"type\":1,\"data\":\"#00f\"}," +
                image + "\"challenge_item_image\"}," + image + "\"challenge_item_background\"}]}," +
                "{\"id\":\"40\",\"data\":[" + image + "\"main_screen_background_0\"}," + image + "\"main_screen_podium_0\"}," +
                image + "\"info_page_1\"}," + image + "\"info_page_2\"}]}]");
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.Auctions).GetAwaiter().GetResult();
            // The application state is set only after the info request has been seen, so that the
            // feature has started before the lobby or machine state reaches it.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("auctions/info").Any(), 30000);
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = state);
        }

        /// <summary>Asks the feature as a lobby button does; until the feature's lobby controllers run, nobody answers.</summary>
        private void Request(string name)
        {
            // Publishing is retried while the answer is missing or faulted, because the request
            // fails until a lobby controller subscribes. A still-pending task counts as success,
            // so this returns once a publish is accepted, without waiting for the answer.
            System.Threading.Tasks.Task<UnitSerializable> answer = null;
            FeatureLogin.WaitUntil(() =>
            {
                if (answer == null || answer.IsFaulted)
                    answer = _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequest<UnitSerializable>("Auctions", name, UnitSerializable.Nothing).Task);
                return !answer.IsFaulted;
            }, 30000);
        }

        [Fact]
        public void The_inventory_asked_from_the_lobby_shows_the_collected_items()
        {
            // A single collected item, while the info's "required" is 3.
            _server.Store("auctions/items/collected", "{\"items\":[{\"id\":\"vase\",\"assetId\":\"12\",\"rarity\":2,\"extraMultiplier\":0}]}");
            StartInTheLobby();
            var root = _app.Host.Run(() => _app.Resolve<IObservableViewContext>().ViewContext);

            Request("ShowInventory");

            // The scene is searched from the view context's view, not from the scene root as in
            // the machine tests.
            var view = ((SF.Common.View.ViewContext)root).View;
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<AuctionsInventoryPopup>(view)) != null, 60000);
            Assert.Single(_server.RequestsTo("auctions/items/collected"));
            // A slot a needed item (the auction needs three).
            Assert.Equal(3, _app.Host.Run(() => Count<AuctionsInventoryItemView>(view)));

            // Its presenter hands the popup its buttons once shown: tapped (again each second) until it closes.
            var tapped = System.Diagnostics.Stopwatch.StartNew();
            // The stopwatch was just started, so the first pass taps at once (under 50 ms). Later
            // passes tap when under 50 ms or over 1000 ms have passed since the last Restart. The
            // wait ends once no inventory popup is found.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
            {
                var popup = FeatureLogin.Find<AuctionsInventoryPopup>(view);
                if (popup != null && (tapped.ElapsedMilliseconds > 1000 || tapped.ElapsedMilliseconds < 50))
                {
                    FeatureLogin.Find<Monosyne.Scene.V3.Widgets.ButtonNode>(popup, "closeBtn").Tap();
                    tapped.Restart();
                }
                return popup == null;
            }), 60000);
        }

        /// <summary>The login's in-apps that the auction waits for (one, the in-apps say) are shown while it asks: its wait ends.</summary>
        [Fact]
        public void The_login_in_apps_shown_while_the_auction_asks_for_them_end_its_wait()
        {
            StartInTheLobby();
            var bus = _session.Resolve<IEventBusService>();
            // The handler answers the amount request and, from inside it, publishes InAppsShown.
            // Disposing the subscription at the end of the using block removes it before Dispose
            // tears the app down.
            using (bus.SubscribeRequest<UnitSerializable, LoginInAppsWaitingToShowInfo>("InApps", "GetLoginInAppsWaitingToShowAmount", (_, __) =>
            {
                bus.PublishSimple("InApps", "InAppsShown");
                return System.Threading.Tasks.Task.FromResult(new LoginInAppsWaitingToShowInfo { Amount = 1 });
            }))
            {
                // The wait is started on the host with a default cancellation token. The test only
                // requires it to complete within five seconds.
                var wait = _app.Host.Run(() => _session.Resolve<IAuctionsSyncContextProvider>().Wait(AuctionsSyncType.InApps, default));
                FeatureLogin.WaitUntil(() => wait.IsCompleted, 5000);
            }
        }

        /// <summary>The info screen asked from the lobby shows the auction's info pages (its pack's two), a dot for each.</summary>
        [Fact]
        public void The_info_screen_asked_from_the_lobby_shows_the_auctions_info_pages()
        {
            StartInTheLobby();
            var view = ((SF.Common.View.ViewContext)_app.Host.Run(() => _app.Resolve<IObservableViewContext>().ViewContext)).View;

            Request("ShowInfoScreen");

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Auctions.View.Popup.Info.AuctionsInfoPopup>(view)) != null, 60000);
            Assert.Equal(2, _app.Host.Run(() => Count<BRITEVEX.Auctions.View.Popup.Info.AuctionsInfoPageDot>(view)));
        }

        [Fact]
        public void The_machines_widget_asked_for_shows_the_auctions_challenge_with_its_spins_left()
        {
            _server.Store("time_challenges/auctions/single", "{\"id\":\"c-1\",\"laneId\":\"l-1\",\"runId\":\"r-1\",\"assetKeys\":[\"rules\"],\"status\":\"InProgress\"," +
                "\"ttl\":60000,\"state\":{\"progress\":4,\"eventsCount\":5},\"goal\":{\"target\":10,\"conditions\":{\"spins\":20}}}");
            StartInTheLobby(ApplicationState.Machine);
            // Collects the views the feature registers in answer to GetWidgetContent. Its queue is
            // read outside Host.Run below.
            var registrator = new Registrator();
            var machine = _app.Host.Run(() => _app.Resolve<IObservableViewContext>().ViewContext);

            // The machine is entered (again, until the feature's machine flows ask for the challenge: the lobby's own start
            // may set its state after the test's) and its widget host asks for the widgets.
            FeatureLogin.WaitUntil(() =>
            {
                // The state passes through Resume before Machine, so each pass is a change of
                // state even when it already reads Machine. This repeats only until the challenge
                // has been requested.
                if (!_server.RequestsTo("time_challenges/auctions/single").Any())
                    _app.Host.Run(() =>
                    {
                        _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Resume;
                        _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Machine;
                    });
                // The widget request is published again on each pass until a view has been
                // registered.
                if (registrator.Registered.IsEmpty)
                    _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("Widgets", "GetWidgetContent",
                        new GetWidgetRequest(machine, registrator, new[] { WidgetType.Auctions }, WidgetFlow.MAIN, 42)));
                System.Threading.Thread.Sleep(1000);
                // TryPeek reads the first registered view, which is cast to AuctionsWidgetView.
                // The loop ends only when its counter text reads "15".
                return registrator.Registered.TryPeek(out var view) && _app.Host.Run(() => ((AuctionsWidgetView)view)._counterBalance.TextRenderer.Text) == "15";
            }, 60000);
        }

        [Fact]
        public void A_first_auction_entered_in_a_machine_shows_its_intro_welcome_and_next_challenge_whose_decline_offers_an_alternative_item()
        {
            _server.Store("time_challenges/auctions/single", "{\"id\":\"c-1\",\"laneId\":\"l-1\",\"runId\":\"r-1\",\"assetKeys\":[\"rules\"],\"status\":\"InProgress\"," +
                "\"ttl\":60000,\"state\":{\"progress\":0,\"eventsCount\":0},\"goal\":{\"target\":10,\"conditions\":{\"spins\":20}}}");
            _server.Store("auctions/items/alternative", Info.Replace("vase", "lamp"));
            // No item is collected yet and "offerAlternative" is true, so the first auction's
            // intro path runs and the challenge popup offers a decline.
            StartInTheLobby(ApplicationState.Machine, Info.Replace("\"collected\":1", "\"collected\":0,\"offerAlternative\":true"));
            var view = ((SF.Common.View.ViewContext)_app.Host.Run(() => _app.Resolve<IObservableViewContext>().ViewContext)).View;
            // Climbs to the scene's root, so that popups attached anywhere in the scene can be
            // found.
            while (view.Parent != null)
                view = view.Parent;

            // The machine is entered (again, as the widget's test does) and is ready: the intro popup closes by itself, the
            // welcome popup by its button (tapped each second), then the next challenge is shown.
            AuctionsChallengePopup popup = null;
            var tapped = System.Diagnostics.Stopwatch.StartNew();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
            {
                popup = FeatureLogin.Find<AuctionsChallengePopup>(view);
                if (popup == null && !_server.RequestsTo("time_challenges/auctions/single").Any())
                {
                    _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Resume;
                    _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Machine;
                }
                // SlotReady is published on every pass, also after the popups start showing.
                _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 15);
                var welcome = FeatureLogin.Find<BRITEVEX.Auctions.View.Popup.Intro.AuctionsWelcomeScreenPopup>(view);
                // Unlike the inventory test, the first tap waits a full second after the stopwatch
                // starts. After that there is at most one tap per second.
                if (welcome != null && tapped.ElapsedMilliseconds > 1000)
                {
                    welcome._collectBtn.Tap();
                    tapped.Restart();
                }
                return popup != null;
            }), 20000);

            // The exclusive item is declined: an alternative item is asked for, and its challenge shown.
            _app.Host.Run(() => popup._disagreeBtn.Tap());
            // The pattern requires a non-null challenge popup, and the reference check requires a
            // new popup instance rather than the declined one.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<AuctionsChallengePopup>(view) is { } next && next != popup), 20000);
            Assert.Single(_server.RequestsTo("auctions/items/alternative"));
        }

        [Fact]
        public void A_ready_auction_resumed_in_the_lobby_is_played_past_its_cash_or_smash_offer_and_its_win_collected_with_the_trader_status()
        {
            // One coins reward, used in both the offer and the play answer. The play answer adds a
            // second reward that carries a trader level.
            const string coins = "{\"skuId\":0,\"data\":{\"amount\":600000},\"multipliers\":[]}";
            _server.Store("auctions/game/info", "{\"flowId\":3,\"price\":500000,\"offer\":{\"baseCoins\":300000,\"extraCoins\":0,\"rewards\":[" + coins + "]}}");
            _server.Store("auctions/game/play", "{\"bidders\":5,\"initialBid\":1000,\"auctionCoins\":600000,\"extraCoins\":0,\"winType\":0,\"rewards\":[" + coins +
                ",{\"skuId\":200015,\"data\":{\"traderLevel\":1,\"coinsMultiplier\":1.1},\"multipliers\":[]}]}");
            // The animation file the bidding loads; "animation_3" matches the "flowId" of 3 in the
            // game info.
            _server.Store("media/auctions/flows/animation_3.json", "{\"biddingAnimation\":[{\"duration\":10,\"bidderNumber\":1,\"bidPercent\":100}]," +
                "\"auctioneerAnimation\":[],\"auctioneerSounds\":[]}");
            // Finishing answers with the plain Info (status "Collecting").
            _server.Store("auctions/game/finish", Info);
            // Status "Ready" in the lobby makes the feature resume the auction's game flow.
            StartInTheLobby(ApplicationState.Lobby, Info.Replace("Collecting", "Ready"));
            var view = ((SF.Common.View.ViewContext)_app.Host.Run(() => _app.Resolve<IObservableViewContext>().ViewContext)).View;
            while (view.Parent != null)
                view = view.Parent;

            // The lobby's recovery shows the main screen: the offer is turned down ("auction it"), the bidding is played, the
            // win collected (the auction finished on the server), then the trader status the win brought is shown.
            var offered = false;
            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
            {
                var offer = FeatureLogin.Find<AuctionsCashOrSmashOfferPopup>(view);
                // |= keeps the flag true once the offer has been seen on any pass, even after the
                // popup has closed.
                offered |= offer != null;
                offer?._btnAuctionIt.Tap();
                // The winning screen's collect button is tapped on every pass where it is found.
                // The loop ends only when the trader status popup appears.
                FeatureLogin.Find<AuctionsWinningScreen>(view)?._collectBtn.Tap();
                return FeatureLogin.Find<AuctionsTraderStatusPopup>(view) != null;
            }), 30000);
            Assert.True(offered);
            // Exactly one play and one finish request, so repeated taps did not replay or refinish
            // the auction.
            Assert.Single(_server.RequestsTo("auctions/game/play"));
            Assert.Single(_server.RequestsTo("auctions/game/finish"));
        }

        [Fact]
        public void An_item_collected_in_a_machine_is_shown_put_in_the_inventory_and_followed_by_the_next_challenge()
        {
            _server.Store("time_challenges/auctions/single", "{\"id\":\"c-1\",\"laneId\":\"l-1\",\"runId\":\"r-1\",\"assetKeys\":[\"rules\"],\"status\":\"InProgress\"," +
                "\"ttl\":60000,\"state\":{\"progress\":0,\"eventsCount\":0},\"goal\":{\"target\":10,\"conditions\":{\"spins\":20}}}");
            _server.Store("auctions/items/collected", "{\"items\":[{\"id\":\"vase\",\"assetId\":\"12\",\"rarity\":2,\"extraMultiplier\":0}]}");
            StartInTheLobby(ApplicationState.Machine);
            var view = ((SF.Common.View.ViewContext)_app.Host.Run(() => _app.Resolve<IObservableViewContext>().ViewContext)).View;
            while (view.Parent != null)
                view = view.Parent;
            // The machine is entered (again, as the widget's test does) until its flows ask for the challenge.
            FeatureLogin.WaitUntil(() =>
            {
                // Unlike the widget test, this re-enters the machine on every pass, sleeping one
                // second between passes, until the challenge is requested.
                _app.Host.Run(() =>
                {
                    _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Resume;
                    _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Machine;
                });
                System.Threading.Thread.Sleep(1000);
                return _server.RequestsTo("time_challenges/auctions/single").Any();
            }, 30000);

            // A spin collects the vase: the server tells of it. Its popup and the inventory's are closed by their buttons.
            _server.Push("messaging", "{\"id\":\"i-1\",\"type\":\"auctions.items\",\"payload\":{\"item\":{\"id\":\"vase\",\"assetId\":\"12\",\"rarity\":2," +
                "\"extraMultiplier\":0},\"offerBoostExtraMultiplier\":0}}");
            // Both flags accumulate over passes, because each popup may show and be closed between
            // two checks.
            bool received = false, inventory = false;
            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
            {
                var item = FeatureLogin.Find<AuctionsItemReceivedPopup>(view);
                received |= item != null;
                item?._closeBtn.Tap();
                var items = FeatureLogin.Find<AuctionsInventoryPopup>(view);
                inventory |= items != null;
                items?._closeBtn.Tap();
                return FeatureLogin.Find<AuctionsChallengePopup>(view) != null;
            }), 30000);
            Assert.True(received && inventory);
            // Exactly one fetch of the collected items, made for the inventory shown after the
            // item.
            Assert.Single(_server.RequestsTo("auctions/items/collected"));
        }

        [Fact]
        public void The_intro_popup_of_a_first_auction_stays_shown_for_seconds()
        {
            _server.Store("time_challenges/auctions/single", "{\"id\":\"c-1\",\"laneId\":\"l-1\",\"runId\":\"r-1\",\"assetKeys\":[\"rules\"],\"status\":\"InProgress\"," +
                "\"ttl\":60000,\"state\":{\"progress\":0,\"eventsCount\":0},\"goal\":{\"target\":10,\"conditions\":{\"spins\":20}}}");
            // Only "collected" changes to 0 and there is no "offerAlternative", so the intro shows
            // without the decline path.
            StartInTheLobby(ApplicationState.Machine, Info.Replace("\"collected\":1", "\"collected\":0"));
            var view = ((SF.Common.View.ViewContext)_app.Host.Run(() => _app.Resolve<IObservableViewContext>().ViewContext)).View;
            while (view.Parent != null)
                view = view.Parent;

            // The machine is entered (again, as the widget's test does) and is ready: the intro popup shows.
            BRITEVEX.Auctions.View.Popup.Intro.AuctionsIntroductionPopup intro = null;
            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
            {
                intro = FeatureLogin.Find<BRITEVEX.Auctions.View.Popup.Intro.AuctionsIntroductionPopup>(view);
                if (intro == null && !_server.RequestsTo("time_challenges/auctions/single").Any())
                {
                    _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Resume;
                    _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Machine;
                }
                _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 15);
                return intro != null;
            }), 20000);

            // It closes by itself, but only once the player has had seconds to read it.
            System.Threading.Thread.Sleep(2000);
            Assert.Same(intro, _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Auctions.View.Popup.Intro.AuctionsIntroductionPopup>(view)));
        }

        [Fact]
        public void An_item_collected_in_a_machine_after_the_device_turned_and_back_is_still_shown()
        {
            _server.Store("time_challenges/auctions/single", "{\"id\":\"c-1\",\"laneId\":\"l-1\",\"runId\":\"r-1\",\"assetKeys\":[\"rules\"],\"status\":\"InProgress\"," +
                "\"ttl\":60000,\"state\":{\"progress\":0,\"eventsCount\":0},\"goal\":{\"target\":10,\"conditions\":{\"spins\":20}}}");
            StartInTheLobby(ApplicationState.Machine);
            var view = ((SF.Common.View.ViewContext)_app.Host.Run(() => _app.Resolve<IObservableViewContext>().ViewContext)).View;
            while (view.Parent != null)
                view = view.Parent;
            // The machine is entered (again, as the widget's test does) until its flows ask for the challenge.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() =>
                {
                    _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Resume;
                    _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Machine;
                });
                System.Threading.Thread.Sleep(1000);
                return _server.RequestsTo("time_challenges/auctions/single").Any();
            }, 30000);

            // The device is turned to portrait and back; then a spin collects the vase.
            _app.Host.Run(() =>
            {
                // Portrait then landscape, run together on the host before the item is pushed.
                _app.Resolve<SF.Common.Screen.GameOrientationProvider>().Change(SF.Common.Screen.GameOrientation.Portrait);
                _app.Resolve<SF.Common.Screen.GameOrientationProvider>().Change(SF.Common.Screen.GameOrientation.Landscape);
            });
            _server.Push("messaging", "{\"id\":\"i-1\",\"type\":\"auctions.items\",\"payload\":{\"item\":{\"id\":\"vase\",\"assetId\":\"12\",\"rarity\":2," +
                "\"extraMultiplier\":0},\"offerBoostExtraMultiplier\":0}}");
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<AuctionsItemReceivedPopup>(view) != null), 30000);
        }

        /// <summary>
        /// Records each registered view in a concurrent queue, which the test reads from its own
        /// thread.
        /// </summary>
        private sealed class Registrator : IWidgetRegistrator
        {
            public System.Collections.Concurrent.ConcurrentQueue<object> Registered { get; } = new System.Collections.Concurrent.ConcurrentQueue<object>();

            public void RegisterWidget<TModel, TView>(TView view, TModel model) where TModel : WidgetModelBase where TView : WidgetViewBase<TModel> =>
                Registered.Enqueue(view);

            public void UnregisterWidget(WidgetModelBase model)
            {
            }
        }

        /// <summary>
        /// Counts nodes of type T in the subtree, the node itself included, by recursing through
        /// ContainerNode children. For example, a T container with one T child and one other child
        /// gives 1 + 1 + 0 = 2. A node that is not a container contributes only itself.
        /// </summary>
        private static int Count<T>(Monosyne.Scene.V3.AbstractNode node) =>
            (node is T ? 1 : 0) + ((node as Monosyne.Scene.V3.ContainerNode)?.Children.Sum(Count<T>) ?? 0);

        public void Dispose()
        {
            // _session stays null if login never completed. The scope is disposed through the host
            // before the app that owns it.
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Directory.Delete(_root, true);
        }
    }
}
