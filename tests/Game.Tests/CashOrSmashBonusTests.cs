/*
 * Plays the cash-or-smash bonus game in the signed-in program against a local HTTP test server,
 * one scenario per test: opening the rules and taking the banker's offer, resuming with a case
 * kept, making the first pick, and declining the last offer to reach the last round. Each test
 * stores by path the game list, the game state, and the reply for each expected pick or decision.
 * It then starts the game by publishing StartBonusGame on the event bus and taps widgets by id
 * until the server records the matching request. The constructor subscribes to the bus so that
 * ended game types and prize payloads collect in lists the tests assert on. Screen and TextOf read
 * the current view tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BonusGame.Api.Model.Dto;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller.Popups;
using EventBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/CashOrSmashBonus in the signed-in program: a cash-or-smash variant started by its type through the bonus game
    /// host, its rules popup opened from the game's info button (the service not told), a case picked at the service, the
    /// banker's offer it answers with shown, and the offer taken: the game ends paying the service's win.
    /// </summary>
    [Collection("App")]
    public sealed class CashOrSmashBonusTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "cashorsmash-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        /// <summary>
        /// The type of each game the bus reports as ended. A single entry means the game closed
        /// exactly once.
        /// </summary>
        private readonly List<string> _ended = new List<string>();
        /// <summary>
        /// The win data of each prize event. The tests that finish a game expect exactly one entry,
        /// carrying the reply's totalWin.
        /// </summary>
        private readonly List<BonusGameWinDataDto> _prizes = new List<BonusGameWinDataDto>();
        /// <summary>
        /// Bus subscriptions, disposed first in Dispose so the handlers stop before the session
        /// goes away.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public CashOrSmashBonusTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // This app caps the external game download timeout at 10 seconds.
            _app = TestApp.Start(dynamicConfig: new Dictionary<string, object> { ["external_game:default_download_timeout_sec"] = 10 });
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            var bus = _session.Resolve<IEventBusService>();
            // The handlers only append to the lists. The tests read the lists after polling for a
            // count.
            _subscriptions.Add(bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", d => _ended.Add(d.Type)));
            _subscriptions.Add(bus.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameFinishedWithPrize", p => _prizes.Add((BonusGameWinDataDto)p)));
        }

        [Fact]
        public void TheRulesOpenFromTheInfoButtonAndTakingTheBankersOfferAfterAPickPaysItsWin()
        {
            // Round 1 with one pick left; the pick (case 7) leaves none, so the banker offers x5 (x3 before it).
            const string offer = "\"picksLeft\":0,\"gameRound\":1,\"multipliers\":[3,5]";
            // The game list for this type holds a single game, g-1, so starting by type opens it.
            _server.Store("bonusgame/games/Smashomania", "{\"games\":[{\"gameId\":\"g-1\",\"type\":\"Smashomania\",\"info\":{}}]}");
            // Initial state: seed 200, round 1, one pick left, no cases picked yet.
            _server.Store("bonusgame/game/g-1", "{\"info\":{\"seed\":200,\"picksLeft\":1,\"gameRound\":1,\"multipliers\":[]},\"items\":[],\"combinations\":[]}");
            // The reply to picking case 7 (path g-1/7) carries the offer and marks case 7 as
            // selected.
            _server.Store("bonusgame/game/g-1/7", "{\"roundId\":1,\"gameOver\":false,\"info\":{" + offer + ",\"totalWin\":0},\"selectedItems\":[" +
                "{\"itemId\":7,\"info\":{\"selected\":true,\"active\":true,\"order\":0,\"groupId\":1,\"feature\":3}}],\"combinations\":[]}");
            // The reply on path g-1/30, which the deal tap is expected to hit, ends the game with
            // totalWin 1000.
            _server.Store("bonusgame/game/g-1/30", "{\"roundId\":1,\"gameOver\":true,\"info\":{" + offer + ",\"totalWin\":1000},\"selectedItems\":[],\"combinations\":[]}");
            // The game is started by type, with an empty id, 0 and the Mfe launch mode. The
            // publish runs on the host thread.
            _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("BRITEVEX.BonusGame", "StartBonusGame",
                new BonusGameData(string.Empty, 0, "Smashomania", BonusLaunchModes.Mfe)));

            // The rules popup is closed in the same step that finds it (a close tapped for the intro must not close it first).
            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
            {
                var rules = Screen().FindByType<RulesInfoPopup>().FirstOrDefault();
                if (rules != null)
                {
                    rules.BfSearch<ButtonNode>("btn_close").Tap();
                    return true;
                }
                // Until the rules appear, each poll taps any close button present and
                // interact_item_0, which is expected to open the rules.
                Screen().BfSearch<WidgetNode>("btn_close")?.Tap();
                Screen().BfSearch<WidgetNode>("interact_item_0")?.Tap();
                return false;
            }), 10000);
            // Taps repeat until the server records the request, because the case may not be on
            // screen yet. The ?. operator skips the tap while the node is missing.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Screen().BfSearch<WidgetNode>("item_7")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/7").Count > 0;
            }, 10000);
            // The deal button may not exist until the offer is shown, so it is tapped on each poll
            // until the deal request is recorded.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Screen().BfSearch<WidgetNode>("btn_deal")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/30").Count > 0;
            }, 30000);
            // The offer shown is the last multiplier, 5 from [3,5], formatted with two decimals.
            Assert.Equal("5.00x", _app.Host.Run(() => TextOf("txt_multiplier_offer")));
            FeatureLogin.WaitUntil(() =>
            {
                // Back to game closes the result screen, after which the bus reports the game
                // ended once.
                _app.Host.Run(() => Screen().BfSearch<WidgetNode>("btn_backToGame")?.Tap());
                return _ended.Count == 1;
            }, 30000);

            // WinAmount equals the totalWin of 1000 from the deal reply.
            Assert.Equal(1000d, _prizes.Single().WinAmount);
            // No request on g-1/0: the interact_item_0 taps in the rules loop never reached the
            // service as a pick of item 0.
            Assert.Empty(_server.RequestsTo("bonusgame/game/g-1/0"));
        }

        [Fact]
        public void AGameResumedWithItsCaseKeptShowsItsPicksLeftAndPlaysTheNextPick()
        {
            // The player kept case 4 in round 1 and has two picks left; no intro is shown again.
            _server.Store("bonusgame/games/Smashomania", "{\"games\":[{\"gameId\":\"g-1\",\"type\":\"Smashomania\",\"info\":{}}]}");
            // Resumed state: round 1, two picks left, case 4 already selected.
            _server.Store("bonusgame/game/g-1", "{\"info\":{\"seed\":200,\"picksLeft\":2,\"gameRound\":1,\"multipliers\":[]},\"items\":[" +
                "{\"itemId\":4,\"info\":{\"selected\":true,\"active\":true,\"order\":0,\"groupId\":1}}],\"combinations\":[]}");
            _server.Store("bonusgame/game/g-1/9", "{\"roundId\":1,\"gameOver\":false,\"info\":{\"picksLeft\":1,\"gameRound\":1,\"multipliers\":[],\"totalWin\":0}," +
                "\"selectedItems\":[{\"itemId\":9,\"info\":{\"selected\":true,\"active\":true,\"order\":1,\"groupId\":1}}],\"combinations\":[]}");
            _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("BRITEVEX.BonusGame", "StartBonusGame",
                new BonusGameData(string.Empty, 0, "Smashomania", BonusLaunchModes.Mfe)));

            // txt_picks must show the stored picksLeft of 2 before any pick is made.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Screen().BfSearch<AbstractNode>("txt_picks") != null && TextOf("txt_picks") == "2"), 30000);
            FeatureLogin.WaitUntil(() =>
            {
                // Picks case 9, whose reply leaves one pick.
                _app.Host.Run(() => Screen().BfSearch<WidgetNode>("item_9")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/9").Count > 0;
            }, 30000);
            // Picks remain, so the game must not have ended.
            Assert.Empty(_ended);
        }

        [Fact]
        public void TheFirstPickKeepsTheCaseAndShowsThePicksLeftForTheFirstRound()
        {
            // A new game: case 7 picked in round 0 is kept, and round 1 begins with five picks.
            _server.Store("bonusgame/games/Smashomania", "{\"games\":[{\"gameId\":\"g-1\",\"type\":\"Smashomania\",\"info\":{}}]}");
            // Round 0 with one pick: that first pick chooses the case to keep.
            _server.Store("bonusgame/game/g-1", "{\"info\":{\"seed\":200,\"picksLeft\":1,\"gameRound\":0,\"multipliers\":[]},\"items\":[],\"combinations\":[]}");
            _server.Store("bonusgame/game/g-1/7", "{\"roundId\":0,\"gameOver\":false,\"info\":{\"picksLeft\":5,\"gameRound\":1,\"multipliers\":[],\"totalWin\":0}," +
                "\"selectedItems\":[{\"itemId\":7,\"info\":{\"selected\":true,\"active\":true,\"order\":0,\"groupId\":1}}],\"combinations\":[]}");
            _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("BRITEVEX.BonusGame", "StartBonusGame",
                new BonusGameData(string.Empty, 0, "Smashomania", BonusLaunchModes.Mfe)));

            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() =>
                {
                    // Each poll taps any intro close and case 7 together, until the pick request
                    // is recorded.
                    Screen().BfSearch<WidgetNode>("btn_close")?.Tap();
                    Screen().BfSearch<WidgetNode>("item_7")?.Tap();
                });
                return _server.RequestsTo("bonusgame/game/g-1/7").Count > 0;
            }, 30000);
            // txt_picks shows the five picks of round 1 taken from the reply.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Screen().BfSearch<AbstractNode>("txt_picks") != null && TextOf("txt_picks") == "5"), 30000);
            Assert.Empty(_ended);
        }

        [Fact]
        public void DecliningTheLastOffersOpensTheLastRoundWhereKeepingTheCaseEndsTheGamePayingItsWin()
        {
            // The game resumed on round 5's offer (x8, x3 and x5 before it) with case 4 kept; case 12 is the other one left.
            _server.Store("bonusgame/games/Smashomania", "{\"games\":[{\"gameId\":\"g-1\",\"type\":\"Smashomania\",\"info\":{}}]}");
            _server.Store("bonusgame/game/g-1", "{\"info\":{\"seed\":200,\"picksLeft\":0,\"gameRound\":5,\"multipliers\":[3,5,8]},\"items\":[" +
                "{\"itemId\":4,\"info\":{\"selected\":true,\"active\":true,\"order\":0,\"groupId\":1}}],\"combinations\":[]}");
            // No deal: the last round (6) begins with the kept case and the last one, x100 the best left.
            _server.Store("bonusgame/game/g-1/31", "{\"roundId\":6,\"gameOver\":false,\"info\":{\"picksLeft\":1,\"gameRound\":6,\"multipliers\":[3,5,8,100],\"totalWin\":0}," +
                "\"selectedItems\":[{\"itemId\":4,\"info\":{\"selected\":false,\"active\":true,\"order\":0,\"groupId\":0,\"feature\":-1}}," +
                "{\"itemId\":12,\"info\":{\"selected\":false,\"active\":true,\"order\":1,\"groupId\":0,\"feature\":-1}}],\"combinations\":[]}");
            // The case kept holds x100 (the traded one x12): 100 x 200 is paid.
            _server.Store("bonusgame/game/g-1/4", "{\"roundId\":6,\"gameOver\":true,\"info\":{\"picksLeft\":0,\"gameRound\":6,\"multipliers\":[3,5,8,100],\"totalWin\":20000}," +
                "\"selectedItems\":[{\"itemId\":4,\"info\":{\"selected\":true,\"active\":true,\"order\":0,\"groupId\":0,\"feature\":18}}," +
                "{\"itemId\":12,\"info\":{\"selected\":false,\"active\":true,\"order\":1,\"groupId\":0,\"feature\":9}}],\"combinations\":[" +
                "{\"complete\":true,\"info\":{\"featureId\":18},\"rewards\":[{\"type\":\"COINS_MULTIPLIER\",\"value\":100}]}," +
                "{\"complete\":false,\"info\":{\"featureId\":9},\"rewards\":[{\"type\":\"COINS_MULTIPLIER\",\"value\":12}]}]}");
            _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("BRITEVEX.BonusGame", "StartBonusGame",
                new BonusGameData(string.Empty, 0, "Smashomania", BonusLaunchModes.Mfe)));

            // No deal is expected to send g-1/31, whose reply opens round 6.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Screen().BfSearch<WidgetNode>("btn_noDeal")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/31").Count > 0;
            }, 30000);
            // Keep sends the path of the kept case, g-1/4.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Screen().BfSearch<WidgetNode>("btn_keep")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/4").Count > 0;
            }, 30000);
            // The kept case's multiplier is shown as 100x, the value of the completed
            // COINS_MULTIPLIER combination.
            Assert.Equal("100x", _app.Host.Run(() => TextOf("txt_multiplier")));
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Screen().BfSearch<WidgetNode>("btn_backToGame")?.Tap());
                return _ended.Count == 1;
            }, 30000);

            // The prize is the reply's totalWin of 20000.
            Assert.Equal(20000d, _prizes.Single().WinAmount);
            // No request on g-1/30, which shows the offer was never taken.
            Assert.Empty(_server.RequestsTo("bonusgame/game/g-1/30"));
        }

        /// <summary>
        /// Finds the node by id and returns its text: the node itself if it is a BitmapTextNode,
        /// otherwise its first BitmapTextNode descendant, otherwise null.
        /// </summary>
        private string TextOf(string id)
        {
            var node = Screen().BfSearch<AbstractNode>(id);
            return (node as BitmapTextNode ?? node.FindByType<BitmapTextNode>().FirstOrDefault())?.Text;
        }

        /// <summary>
        /// The root container of the current view, where every search in these tests starts.
        /// </summary>
        private ContainerNode Screen() => _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View;

        /// <summary>
        /// Drops the subscriptions first, then disposes the session on the host thread, then the
        /// app and the server. Finally it clears the environment variables and deletes the
        /// temporary folder, ignoring any IOException.
        /// </summary>
        public void Dispose()
        {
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
