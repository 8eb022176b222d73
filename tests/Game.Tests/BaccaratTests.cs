/*
 * Drives the baccarat feature end to end through the event bus and its views, against a local HTTP
 * server that holds game states and queued round answers. The constructor writes empty scene files
 * under a temporary content root, points the settings at that root and at the server, starts the
 * app and signs in. It also subscribes to three baccarat announcements, which land in _announced
 * in the order they arrive. Tests store a game at the server and publish events on the game thread
 * through Host.Run. They then poll for views and tap buttons once a tooltip reaches a named state.
 * Dispose ends the session on the game thread before the app, the server and the files go.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.Baccarat.UI.View;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.EventBusExtensions.Dto;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Recovery.Api.EventBusParams;
using BRITEVEX.ServicePopups;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Server;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 035's baccarat in the running program: the info popup on "BRITEVEX.Baccarat"/"BaccaratInit", a new coin at a
    /// special score playing a game at the baccarat service (the server stand-in: start or skip, a bet dealt, the win
    /// credited or the lose popup), a gifted bonus with SKU 242 opening a game, and an unfinished game restored.
    /// The scenes are blank placeholders; the tests press their buttons by name, as a player would.
    /// </summary>
    [Collection("App")]
    public sealed class BaccaratTests : IDisposable
    {
        private const string Topic = "BRITEVEX.Baccarat";
        /// <summary>
        /// These are the bet names in the order the stored game lists them. Rounds send their bets
        /// in tap order instead, as the request bodies show.
        /// </summary>
        private const string Bets = "[\"BANKER_PAIR\",\"BANKER\",\"TIE\",\"PLAYER\",\"PLAYER_PAIR\"]";

        /// <summary>
        /// Each test instance gets a unique directory, so parallel or leftover runs don't share
        /// scene files.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "baccarat-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        /// <summary>
        /// A blocking queue lets the test thread wait, with a timeout, for announcements published
        /// on the game thread.
        /// </summary>
        private readonly BlockingCollection<string> _announced = new BlockingCollection<string>();

        public BaccaratTests()
        {
            // An empty .object file is written for each scene name the service's views load. The
            // content is blank, and only the file's presence matters.
            var service = Path.Combine(_root, "BaccaratModule/BaccaratService_491");
            Directory.CreateDirectory(service);
            foreach (var scene in new[] { "scene@", "info@", "rule", "scene_win@", "lose@", "card_hearts", "card_spades" })
                File.WriteAllText(Path.Combine(service, scene + ".object"), "");
            // Both variables must be set before TestApp.Start, so the app reads scenes from this
            // root and calls this server.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // The constructor cannot await, so the sign-in is waited on synchronously. It uses
            // standalone mode with no features.
            _session = FeatureLogin.SignIn(_app, _server, BRITEVEX.Contracts.Session.LoginMode.Standalone, new BRITEVEX.Segmentation.API.GameFeature[0]).GetAwaiter().GetResult();
            var bus = _app.Resolve<IEventBusService>();
            foreach (var name in new[] { "BaccaratInitialized", "BaccaratRestoreAvailable", "BaccaratPopupClosed" })
                bus.SubscribeSimple(Topic, name, () => _announced.Add(name));
            // The key's suffix 42 matches the GameId sent in InitData, and the info popup shows
            // this value as "2,500".
            _server.Store("state/values", "{\"averageTotalBet_42\":2500}");
        }

        [Fact]
        public void ShowsTheInfoPopupWithTheChipsAndTheAverageBet()
        {
            // A game in the "NEW" state makes Init announce BaccaratInitialized. The "READY" games
            // below announce BaccaratRestoreAvailable instead.
            StoreGame("g-1", 5, "NEW");

            Init();
            Assert.Equal("BaccaratInitialized", Next());
            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishSimple(Topic, "BaccaratInfo"));

            var info = WaitFor<BaccaratInfoView>(Machine);
            // The average bet arrives later than the other texts, so the test waits for it to be
            // non-empty before reading.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => info._txt_avarage.TextRenderer.Text != string.Empty));
            _app.Host.Run(() =>
            {
                Assert.Equal("5", info._txt_chips.TextRenderer.Text);
                Assert.Equal("2,500", info._txt_avarage.TextRenderer.Text);
                // 20,000 matches the stored chipsValue of 1000 times the 20 Lines sent in
                // InitData.
                Assert.Equal("20,000", info._txt_chipValue.TextRenderer.Text);
                info._close_button.Tap();
            });
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Find<BaccaratInfoView>(Machine)) == null);
        }

        [Fact]
        public void ANewCoinAtASpecialScorePlaysAGameWhoseWinIsCredited()
        {
            // The game is ready with eight chips. The start answer moves it to "IS_PLAYED", and
            // the two queued round answers are served in order.
            StoreGame("g-1", 8, "READY");
            Init();
            Assert.Equal("BaccaratRestoreAvailable", Next());
            _server.Store("baccarat/games/guid/g-1/start", Game(8, "IS_PLAYED"));
            // The first round leaves 3 chips and wins 100. The second leaves 0 chips, wins 200 and
            // brings the total to 300.
            _server.Enqueue("baccarat/games/guid/g-1/play", 200, Round(3, 100, 100, 2));
            _server.Enqueue("baccarat/games/guid/g-1/play", 200, Round(0, 200, 300, 3));

            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishSimple(Topic, "BaccaratNewCoin"));
            var game = WaitFor<BaccaratGameView>(Machine);
            // Each button is pressed only once its tooltip has reached the named state: "show_2"
            // for play, then "show_0" for start.
            PressWhenIn(game._tooltips, "show_2", game._btn_play);
            PressWhenIn(game._tooltips, "show_0", game._btn_start);
            // Eight chips: five bets in the first round, the three left in the second.
            Deal(game, game._player_btn, game._banker_btn, game._tie_btn, game._player_pair_btn, game._banker_pair_btn);
            // The deal button is enabled again only after the first round's answer has been
            // handled.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => !game._btn_deal.Disabled), 15000);
            Deal(game, game._player_btn, game._banker_btn, game._tie_btn);

            var win = WaitFor<BaccaratWinPopup>(Machine, 15000);
            var rounds = _server.RequestsTo("baccarat/games/guid/g-1/play");
            // Each round sends its bets in the order they were tapped, together with the round
            // number.
            Assert.Equal("{\"bets\":[\"PLAYER\",\"BANKER\",\"TIE\",\"PLAYER_PAIR\",\"BANKER_PAIR\"],\"round\":1}", rounds[0].Body);
            Assert.Equal("{\"bets\":[\"PLAYER\",\"BANKER\",\"TIE\"],\"round\":2}", rounds[1].Body);
            // The game is stored as finished before the popup closes, because otherwise the
            // program would fetch the ready game again and reopen it.
            StoreGame("g-1", 0, "FINISHED");
            _app.Host.Run(() =>
            {
                // The total win is the second round's totalWin of 300, and it is credited to the
                // real balance.
                Assert.Equal("300", win._txt_totalWin.TextRenderer.Text);
                win._btn_backToGame.Tap();
            });
            var balance = _session.Resolve<IBalanceProvider>().Balance;
            FeatureLogin.WaitUntil(() => balance.RealBalance == 300);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Find<BaccaratGameView>(Machine)) == null);
            Assert.Equal("BaccaratPopupClosed", Next());
        }

        [Fact]
        public void AGameTheServerFailsToStartAsksThePlayerToContactSupportAndCloses()
        {
            StoreGame("g-1", 8, "READY");
            Init();
            // Next takes the BaccaratRestoreAvailable announcement, so it doesn't linger in the
            // queue.
            Next();
            // The start call answers 400 once.
            _server.Enqueue("baccarat/games/guid/g-1/start", 400);

            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishSimple(Topic, "BaccaratNewCoin"));
            var game = WaitFor<BaccaratGameView>(Machine);
            PressWhenIn(game._tooltips, "show_2", game._btn_play);

            var popups = _app.Resolve<ServicePopupsStandIn>();
            // The failed start asks for exactly one service popup.
            FeatureLogin.WaitUntil(() => popups.Requests.Count == 1);
            // The game it was shown on closes. The server still offers the game as ready, so the program fetches it
            // again and opens it anew, as after every finished game.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => !Machine().FindByType<BaccaratGameView>().Contains(game)));
            var again = WaitFor<BaccaratGameView>(Machine);
            // The reopened view is a new instance, not the one that was closed.
            Assert.NotSame(game, again);
        }

        [Fact]
        public void APlayerWhoTakesTheChipsSkipsTheGameAtTheServer()
        {
            // With 17 chips the collect button is pressed at tooltip state "show_3". This skips
            // the game through the ignore call, and start is never called.
            StoreGame("g-1", 17, "READY");
            Init();
            Next();
            _server.Store("baccarat/games/guid/g-1/ignore", Game(17, "IGNORED"));

            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishSimple(Topic, "BaccaratNewCoin"));
            var game = WaitFor<BaccaratGameView>(Machine);
            PressWhenIn(game._tooltips, "show_3", game._btn_collect, 10000);

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Find<BaccaratGameView>(Machine)) == null);
            Assert.Single(_server.RequestsTo("baccarat/games/guid/g-1/ignore"));
            Assert.Empty(_server.RequestsTo("baccarat/games/guid/g-1/start"));
        }

        [Fact]
        public void AGiftedBonusWithSku242OpensItsGame()
        {
            StoreGame("g-2", 3, "READY");

            // Only the bonus with SkuId 242 opens a game, and its Result is the guid that gets
            // fetched. The item with SkuId 7 and Result "other" is not fetched.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Arena:GiftUserBonuses", "UserBonusCollected",
                new[] { new BonusCollectedItemParams { SkuId = 7, Result = "other" }, new BonusCollectedItemParams { SkuId = 242, Result = "g-2" } }));

            // A gifted game opens on the root view context, not on the machine view.
            WaitFor<BaccaratGameView>(Root);
            Assert.Single(_server.RequestsTo("baccarat/games/guid/g-2"));
            Assert.Empty(_server.RequestsTo("baccarat/games/guid/other"));
        }

        [Fact]
        public void RestoresAnUnfinishedGameOnceTheArenaCanShowIt()
        {
            _server.Store("baccarat/games", "[\"g-3\"]");
            StoreGame("g-3", 4, "IS_PLAYED");
            var screen = _app.Resolve<ObservableViewContext>();
            // While the screen can't show, publishing the recoverable types fetches nothing, even
            // after 200 ms of idle time.
            screen.CanViewContextShow = false;

            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Recovery", "PublishRecoverableTypes",
                new RecoverableTypesParams { RecoverableTypes = new List<string> { "BaccaratQueen" } }));
            _app.Host.Idle(200);
            Assert.Empty(_server.RequestsTo("baccarat/games"));

            screen.CanViewContextShow = true;
            // Once the screen can show and the lobby is shown, the list of games is fetched with a
            // featureId in the query, and the unfinished game opens.
            _app.Host.Run(() => FeatureLogin.ShowLobby(_session));

            WaitFor<BaccaratGameView>(Machine);
            Assert.Equal("featureId=lobby-mfe-baccarat", _server.RequestsTo("baccarat/games").Single().Query);
        }

        [Fact]
        public void ASecondArenaReadyWhileTheRestoredGameRunsDoesNotRestoreItAgain()
        {
            _server.Store("baccarat/games", "[\"g-3\"]");
            StoreGame("g-3", 4, "IS_PLAYED");
            var screen = _app.Resolve<ObservableViewContext>();
            screen.CanViewContextShow = false;
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Recovery", "PublishRecoverableTypes",
                new RecoverableTypesParams { RecoverableTypes = new List<string> { "BaccaratQueen" } }));
            screen.CanViewContextShow = true;
            _app.Host.Run(() => FeatureLogin.ShowLobby(_session));
            WaitFor<BaccaratGameView>(Machine);

            // A second ArenaReady while the restored game runs must not fetch the list again.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishSimple("BRITEVEX.Arena", "ArenaReady"));
            _app.Host.Idle(300);

            Assert.Single(_server.RequestsTo("baccarat/games"));
        }

        /// <summary>
        /// Init publishes InitData serialized on the game thread.
        /// </summary>
        private void Init() => _app.Host.Run(() =>
            _app.Resolve<IEventBusService>().SerializeAndPublish(Topic, "BaccaratInit", new InitData()));

        private void StoreGame(string guid, int chips, string state)
        {
            // The stored list and detail replace anything stored earlier for these paths.
            _server.Store("baccarat/games", $"[\"{guid}\"]");
            _server.Store($"baccarat/games/guid/{guid}", Game(chips, state));
        }

        /// <summary>
        /// All bet taps and the deal tap happen in one Host.Run, so every bet is placed before the
        /// deal.
        /// </summary>
        private void Deal(BaccaratGameView game, params Monosyne.Scene.V3.Widgets.WidgetNode[] bets) => _app.Host.Run(() =>
        {
            foreach (var bet in bets)
                bet.Tap();
            game._btn_deal.Tap();
        });

        /// <summary>
        /// Only the chip count, the win, the total win and the round number vary. The cards and win
        /// options are fixed.
        /// </summary>
        private static string Round(int chips, int win, int totalWin, int round) =>
            $"{{\"chipsAmount\":{chips},\"win\":{win},\"totalWin\":{totalWin},\"round\":{round}," +
            "\"playerCards\":[{\"name\":\"ACE_SPADES\",\"score\":1},{\"name\":\"8_HEARTS\",\"score\":8}]," +
            "\"bankerCards\":[{\"name\":\"KING_HEARTS\",\"score\":0},{\"name\":\"2_SPADES\",\"score\":2}]," +
            "\"allWinOptions\":[\"PLAYER\"],\"userWinChoices\":[\"PLAYER\"]}";

        private static string Game(int chips, string state) =>
            $"{{\"chipsAmount\":{chips},\"chipsValue\":1000,\"totalWin\":0,\"state\":\"{state}\",\"bets\":{Bets},\"round\":1}}";

        private string Next()
        {
            // The wait is five seconds. An empty queue fails the test with the given message.
            Assert.True(_announced.TryTake(out var name, TimeSpan.FromSeconds(5)), "Baccarat announced nothing");
            return name;
        }

        /// <summary>
        /// Machine views are searched on the machine view context's canvas.
        /// </summary>
        private ContainerNode Machine() => _app.Resolve<IObservableMachineViewContext>().ViewContext.View;

        /// <summary>
        /// The root canvas is used for views opened outside the machine, such as the gifted game.
        /// </summary>
        private ContainerNode Root() => ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        /// <summary>
        /// Returns the first view of that type, or null if there is none, searched on the game
        /// thread by its callers.
        /// </summary>
        private static T Find<T>(Func<ContainerNode> canvas) where T : class => canvas().FindByType<T>().FirstOrDefault();

        private T WaitFor<T>(Func<ContainerNode> canvas, int timeoutMillis = 5000) where T : class
        {
            T view = null;
            // The lambda both stores the found view and tests it, so the last successful lookup is
            // the one returned.
            FeatureLogin.WaitUntil(() => (view = _app.Host.Run(() => Find<T>(canvas))) != null, timeoutMillis);
            return view;
        }

        private void PressWhenIn(ControlNode node, string state, Monosyne.Scene.V3.Widgets.ButtonNode button, int timeoutMillis = 5000)
        {
            // The test polls until the control reaches the state, then taps the button on the game
            // thread.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => node.IsInState(state)), timeoutMillis);
            _app.Host.Run(button.Tap);
        }

        public void Dispose()
        {
            // The session ends on the game thread, as in the program, so no feature work is cut off half way.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // A directory that can't be deleted is left behind rather than failing the test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }

        private class InitData : IFastSerializable
        {
            /// <summary>
            /// GameId 42 matches the state key stored in the constructor, ResId 242 matches the
            /// gifted bonus's SKU, and Lines is 20.
            /// </summary>
            public IDictionary<string, object> Serialize() => new Dictionary<string, object>
            {
                { "GameId", 42 }, { "ResId", 242 }, { "Lines", 20 }, { "FeatureId", "lobby-baccarat" }
            };
        }
    }
}
