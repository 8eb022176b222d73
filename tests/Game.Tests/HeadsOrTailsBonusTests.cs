/*
 * Plays the heads-or-tails bonus through its screen. The constructor points the content and server
 * settings at a temp folder and a local server, starts the app with a ten-second external game
 * download timeout, signs in, and subscribes to the bonus end and prize events, recording their
 * type and win data. Each test stores the game list, the game state and a round reply on the
 * server, then publishes StartBonusGame on the host. It then polls, tapping buttons found by
 * breadth-first search once they exist. Assertions read the multiplier text, node states, the
 * recorded prize and which round requests reached the server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BonusGame.Api.Model.Dto;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.HeadsOrTailsBonus.BonusGameContainer;
using EventBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/HeadsOrTailsBonus in the signed-in program: the heads-or-tails bonus started by its type through the bonus game
    /// host (as a machine's feature starts it), the player's call sent to the bonus game service, the coins that landed on
    /// the called side tallied at the round's multiplier, and the service's total win handed on when the game ends.
    /// </summary>
    [Collection("App")]
    public sealed class HeadsOrTailsBonusTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "headsortails-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        /// <summary>
        /// Types from BonusGameEnded are kept in arrival order; the tests wait until exactly one
        /// has arrived.
        /// </summary>
        private readonly List<string> _ended = new List<string>();
        /// <summary>
        /// Payloads of BonusGameFinishedWithPrize arrive as object and are cast, so a payload of
        /// any other type throws inside the handler.
        /// </summary>
        private readonly List<BonusGameWinDataDto> _prizes = new List<BonusGameWinDataDto>();
        /// <summary>
        /// Subscriptions are kept so Dispose can end them before the session and the app go away.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public HeadsOrTailsBonusTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Sets the external game download timeout to ten seconds.
            _app = TestApp.Start(dynamicConfig: new Dictionary<string, object> { ["external_game:default_download_timeout_sec"] = 10 });
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            var bus = _session.Resolve<IEventBusService>();
            _subscriptions.Add(bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", d => _ended.Add(d.Type)));
            _subscriptions.Add(bus.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameFinishedWithPrize", p => _prizes.Add((BonusGameWinDataDto)p)));
        }

        [Fact]
        public void CallingHeadsTalliesTheCoinsThatLandedHeadsAtTheRoundsMultiplierAndPaysTheServicesWin()
        {
            // Three coins; the player calls heads (0) in round 0 (x2): two land heads, the service ends the game paying 400.
            string Coins(bool answered) => string.Join(",", Enumerable.Range(0, 3).Select(i =>
                $"{{\"itemId\":{i},\"info\":{{\"feature\":{(answered ? i / 2 : -1)},\"selected\":{(answered && i < 2).ToString().ToLowerInvariant()}}}}}"));
            // The game list names one HeadsOrTails game, g-1, whose state and round reply are
            // stored under bonusgame/game/g-1.
            _server.Store("bonusgame/games/HeadsOrTails", "{\"games\":[{\"gameId\":\"g-1\",\"type\":\"HeadsOrTails\",\"info\":{}}]}");
            // The initial state is round 0 with multipliers starting at 2. Coins(false) gives
            // three untouched coins, each with feature -1 and not selected.
            _server.Store("bonusgame/game/g-1", "{\"info\":{\"seed\":100,\"roundId\":0,\"multipliers\":[2,3,4,5,6,7,8,9,10]},\"items\":[" + Coins(false) + "],\"combinations\":[]}");
            // Coins(true) gives features i / 2 = 0, 0, 1 and selects coins 0 and 1, so two coins
            // land heads. The reply sets gameOver with a totalWin of 400.
            _server.Store("bonusgame/game/g-1/0", "{\"roundId\":0,\"gameOver\":true,\"info\":{\"totalWin\":400},\"selectedItems\":[" + Coins(true) + "],\"combinations\":[]}");
            _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("BRITEVEX.BonusGame", "StartBonusGame",
                new BonusGameData(string.Empty, 0, "HeadsOrTails", BonusLaunchModes.Mfe)));

            // Buttons exist only after the game loads, so each poll taps start and heads if they
            // are present. The round request reaching the server ends the wait, which has a
            // 10-second limit.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Screen().BfSearch<WidgetNode>("btn_start")?.Tap());
                _app.Host.Run(() => Screen().BfSearch<WidgetNode>("btn_heads")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/0").Count > 0;
            }, 10000);
            // The tally: two coins at x2.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("multiplayer")) == "4X", 30000);
            // Back to game is tapped until BonusGameEnded has been recorded once, within 30
            // seconds.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Screen().BfSearch<WidgetNode>("btn_backToGame")?.Tap());
                return _ended.Count == 1;
            }, 30000);

            // The prize equals the service's totalWin of 400, not the 4X tally shown on screen.
            Assert.Equal(400d, _prizes.Single().WinAmount);
            // Round 0 reported gameOver, so no request for round 1 follows.
            Assert.Empty(_server.RequestsTo("bonusgame/game/g-1/1"));
        }

        [Fact]
        public void TheInfoButtonOpensTheHelpPagesAndTheirCloseHidesThemWithoutTellingTheService()
        {
            _server.Store("bonusgame/games/HeadsOrTails", "{\"games\":[{\"gameId\":\"g-1\",\"type\":\"HeadsOrTails\",\"info\":{}}]}");
            // A single untouched coin is enough, because this test never makes a call.
            _server.Store("bonusgame/game/g-1", "{\"info\":{\"seed\":100,\"roundId\":0,\"multipliers\":[2,3,4,5,6,7,8,9,10]},\"items\":[" +
                "{\"itemId\":0,\"info\":{\"feature\":-1,\"selected\":false}}],\"combinations\":[]}");
            _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("BRITEVEX.BonusGame", "StartBonusGame",
                new BonusGameData(string.Empty, 0, "HeadsOrTails", BonusLaunchModes.Mfe)));

            // Start is tapped before info on each poll. The wait ends when the help pages node's
            // active state is show.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Screen().BfSearch<WidgetNode>("btn_start")?.Tap());
                _app.Host.Run(() => Screen().BfSearch<WidgetNode>("btn_info")?.Tap());
                return StateOf("help_pages") == "show";
            }, 10000);
            // While the help pages are open, the info button sits in its hide state.
            Assert.Equal("hide", StateOf("btn_info"));
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Screen().BfSearch<WidgetNode>("btn_close")?.Tap());
                return StateOf("help_pages") == "hide";
            }, 10000);

            // After closing, info is back in its up state. No round request reached the server, so
            // opening and closing help sends nothing.
            Assert.Equal("up", StateOf("btn_info"));
            Assert.Empty(_server.RequestsTo("bonusgame/game/g-1/0"));
            Assert.Empty(_server.RequestsTo("bonusgame/game/g-1/1"));
        }

        [Fact]
        public void ARestoredGameSkipsTheStartPopupAndCountsTheRoundsAlreadyWonIntoTheFinalTally()
        {
            // Resumed on round 1 (x3): coin 0 won round 0 (x2); coins 1 and 2 are still in play. The player calls heads,
            // coin 1 lands on it and the service ends the game: the tally is 3X for round 1, then 5X with round 0's 2X.
            _server.Store("bonusgame/games/HeadsOrTails", "{\"games\":[{\"gameId\":\"g-1\",\"type\":\"HeadsOrTails\",\"info\":{}}]}");
            // The restored state is roundId 1: coin 0 is already selected with feature 0, and
            // coins 1 and 2 are untouched.
            _server.Store("bonusgame/game/g-1", "{\"info\":{\"seed\":100,\"roundId\":1,\"multipliers\":[2,3,4,5,6,7,8,9,10]},\"items\":[" +
                "{\"itemId\":0,\"info\":{\"feature\":0,\"selected\":true}},{\"itemId\":1,\"info\":{\"feature\":-1,\"selected\":false}}," +
                "{\"itemId\":2,\"info\":{\"feature\":-1,\"selected\":false}}],\"combinations\":[]}");
            // The reply selects coin 1, lists coin 2 unselected, and ends the game with a totalWin
            // of 500.
            _server.Store("bonusgame/game/g-1/0", "{\"roundId\":1,\"gameOver\":true,\"info\":{\"totalWin\":500},\"selectedItems\":[" +
                "{\"itemId\":1,\"info\":{\"feature\":2,\"selected\":true}},{\"itemId\":2,\"info\":{\"feature\":3,\"selected\":false}}],\"combinations\":[]}");
            _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("BRITEVEX.BonusGame", "StartBonusGame",
                new BonusGameData(string.Empty, 0, "HeadsOrTails", BonusLaunchModes.Mfe)));

            // No start popup: the call is taken without btn_start.
            FeatureLogin.WaitUntil(() =>
            {
                // Only heads is tapped, because a restored game shows no start popup.
                _app.Host.Run(() => Screen().BfSearch<WidgetNode>("btn_heads")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/0").Count > 0;
            }, 10000);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("multiplayer")) == "5X", 30000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Screen().BfSearch<WidgetNode>("btn_backToGame")?.Tap());
                return _ended.Count == 1;
            }, 30000);

            // The prize is the service's totalWin of 500, independent of the 5X tally.
            Assert.Equal(500d, _prizes.Single().WinAmount);
        }

        /// <summary>
        /// Returns null while the node or its active state does not exist yet, so it can be polled
        /// safely.
        /// </summary>
        private string StateOf(string id) => _app.Host.Run(() => Screen().BfSearch<AbstractNode>(id)?.StateMachine.ActiveState?.Id);

        private string TextOf(string id)
        {
            // The search reads the view tree, so callers run TextOf inside Host.Run.
            var node = Screen().BfSearch<AbstractNode>(id);
            // Uses the node itself if it is a BitmapTextNode, otherwise its first BitmapTextNode
            // descendant, and null if neither exists.
            return node == null ? null : (node as BitmapTextNode ?? node.FindByType<BitmapTextNode>().FirstOrDefault())?.Text;
        }

        /// <summary>
        /// The root container of the observable view context is looked up again on every call.
        /// </summary>
        private ContainerNode Screen() => _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View;

        public void Dispose()
        {
            // Subscriptions are ended first so that no handler runs during teardown.
            _subscriptions.ForEach(s => s.Dispose());
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
