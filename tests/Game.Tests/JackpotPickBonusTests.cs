/*
 * Runs two pick bonus games end to end in the started, signed-in app. The constructor writes a
 * placeholder scene for each game under a temporary content root and points the app at that root
 * and at _server through environment variables. It then logs in and subscribes on the bonus game
 * topic, queueing each paid prize and each popup request. Each test stores the server's answers
 * for the game list, the game state and each pick, publishes StartBonusGame, and taps items
 * through TapItem until the server has seen each pick. It then waits for a prize and checks the
 * single popup and the paid amount.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BonusGame.Api.Model.Dto;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.SlotEventDispatcher.EventData;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's jackpot pick bonus games in the signed-in program: a themed game (Catch Turkey) started by its type through
    /// the bonus game host, played by tapping its items with the bonus game service's answers until a jackpot's combination
    /// is revealed; the jackpot's popup is asked of the machine that launched the game, and the game's prize paid.
    /// </summary>
    [Collection("App")]
    public sealed class JackpotPickBonusTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder (a fresh GUID in "N" form), so instances never
        /// share scene files; Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "jackpotpick-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        /// <summary>
        /// The bus handlers add to these queues and the test thread reads them, so concurrent
        /// queues are used.
        /// </summary>
        private readonly ConcurrentQueue<object> _prizes = new ConcurrentQueue<object>();
        private readonly ConcurrentQueue<IDictionary<string, object>> _popups = new ConcurrentQueue<IDictionary<string, object>>();
        /// <summary>
        /// Kept so Dispose can dispose every subscription on the host before the session goes away.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public JackpotPickBonusTests()
        {
            // The games' scenes, blank placeholders with their twelve items below "game".
            foreach (var game in new[] { "CatchTurkey", "ChasingFireflies" })
            {
                // Each scene file lists the item nodes game/item_0 to game/item_11, which are the
                // names TapItem searches for under the "game" container.
                var scene = Path.Combine(_root, $"JackpotPickBonus/{game}/game/scene@.object");
                Directory.CreateDirectory(Path.GetDirectoryName(scene));
                File.WriteAllText(scene, string.Join("\n", Enumerable.Range(0, 12).Select(i => $"game/item_{i}")));
            }
            // Both variables must be set before TestApp.Start, since the app is started right
            // after with them in place.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Login is awaited synchronously; the returned session scope supplies the event bus
            // used for the subscriptions and publishes.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            var bus = _session.Resolve<IEventBusService>();
            // The subscription is made on the host, and its handle is kept for Dispose.
            _subscriptions.Add(_app.Host.Run(() => bus.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameFinishedWithPrize", p => _prizes.Enqueue(p))));
            // The machine that launched the game shows its jackpot popup; the player closes it.
            _subscriptions.Add(_app.Host.Run(() => bus.Subscribe<WaitActionAndData>("BRITEVEX.BonusGame", "ShowPopupExternalRequest", w =>
            {
                // The popup's data is cast to a dictionary, so the tests can read its "type" and
                // "text_0" keys.
                _popups.Enqueue((IDictionary<string, object>)w.Data);
                // Setting Skip releases the wait tied to the popup, acting for the player who
                // closes it.
                w.WaitAction.Skip = true;
            })));
        }

        [Fact]
        public void Picks_go_on_until_a_jackpot_combination_is_revealed_then_its_popup_shows_and_the_prize_is_paid()
        {
            // Twelve active, unselected items; for example, i = 0 gives
            // {"itemId":0,"info":{"active":true,"selected":false}}.
            var items = string.Join(",", Enumerable.Range(0, 12).Select(i => $"{{\"itemId\":{i},\"info\":{{\"active\":true,\"selected\":false}}}}"));
            // The CatchTurkey list holds one game, g-1, whose id forms the paths of the game state
            // and of each pick below.
            _server.Store("bonusgame/games/CatchTurkey", "{\"games\":[{\"gameId\":\"g-1\",\"type\":\"CatchTurkey\",\"info\":{}}]}");
            // The opening state has 12 picks left and no combinations revealed.
            _server.Store("bonusgame/game/g-1", "{\"info\":{\"seed\":100,\"picksLeft\":12},\"items\":[" + items + "],\"combinations\":[]}");
            // The first pick reveals a mini jackpot's symbol; the second completes the grand jackpot's combination.
            _server.Store("bonusgame/game/g-1/2", "{\"gameOver\":false,\"info\":{\"picksLeft\":11}," +
                "\"selectedItems\":[{\"itemId\":2,\"info\":{\"feature\":4,\"selected\":true}}]," +
                "\"combinations\":[" + Combination(4, "catchTurkey_catchTurkey3") + "]}");
            // The answer to the pick of item 7 ends the game and lists both combinations; the test
            // expects a GRAND_JACKPOT popup showing "5,000" and a prize of 5000.
            _server.Store("bonusgame/game/g-1/7", "{\"gameOver\":true,\"info\":{\"picksLeft\":10,\"totalWin\":5000,\"catchTurkey0\":5000}," +
                "\"selectedItems\":[{\"itemId\":2,\"info\":{\"feature\":4,\"selected\":true}},{\"itemId\":7,\"info\":{\"feature\":1,\"selected\":true}}]," +
                "\"combinations\":[" + Combination(4, "catchTurkey_catchTurkey3") + "," + Combination(1, "catchTurkey_catchTurkey0") + "]}");
            var bus = _session.Resolve<IEventBusService>();

            // The game is started by its type string with launch mode Mfe; the first two arguments
            // are passed as they stand.
            _app.Host.Run(() => bus.Publish("BRITEVEX.BonusGame", "StartBonusGame", new BonusGameData(string.Empty, 0, "CatchTurkey", BonusLaunchModes.Mfe)));
            // TapItem returns only after the server has received the pick, so the empty-popup
            // check below sees the state after the first pick's answer.
            TapItem(2);
            Assert.Empty(_popups);
            TapItem(7);

            // The wait ends once a prize arrives, and Single then requires exactly one popup over
            // the whole game.
            FeatureLogin.WaitUntil(() => !_prizes.IsEmpty);
            var popup = _popups.Single();
            // Both popup fields are compared in one tuple; the text carries a group separator,
            // "5,000".
            Assert.Equal(("GRAND_JACKPOT", "5,000"), ((string)popup["type"], (string)popup["text_0"]));
            var prize = Assert.IsType<BonusGameWinDataDto>(_prizes.Single());
            Assert.Equal(5000d, prize.WinAmount);
        }

        [Fact]
        public void ChasingFirefliesPaysTheJackpotOfItsLastPickAfterItsVoiceOverAndPopup()
        {
            // These are the same twelve active items as in the first test.
            var items = string.Join(",", Enumerable.Range(0, 12).Select(i => $"{{\"itemId\":{i},\"info\":{{\"active\":true,\"selected\":false}}}}"));
            _server.Store("bonusgame/games/ChasingFireflies", "{\"games\":[{\"gameId\":\"g-1\",\"type\":\"ChasingFireflies\",\"info\":{}}]}");
            // This game opens with only 2 picks left, so the pick of item 7 is its last.
            _server.Store("bonusgame/game/g-1", "{\"info\":{\"seed\":100,\"picksLeft\":2},\"items\":[" + items + "],\"combinations\":[]}");
            // The first pick already carries an amount (fireflies1 = 300) and a combination, yet
            // no popup may follow it.
            _server.Store("bonusgame/game/g-1/2", "{\"gameOver\":false,\"info\":{\"picksLeft\":1,\"fireflies1\":300}," +
                "\"selectedItems\":[{\"itemId\":2,\"info\":{\"feature\":2,\"selected\":true}}]," +
                "\"combinations\":[" + Combination(2, "chasingfireflies_fireflies1") + "]}");
            // The last pick reveals the grand jackpot, whose amount comes with the answer; the game pays that jackpot.
            _server.Store("bonusgame/game/g-1/7", "{\"gameOver\":true,\"info\":{\"picksLeft\":0,\"totalWin\":7300,\"fireflies3\":7000}," +
                "\"selectedItems\":[{\"itemId\":2,\"info\":{\"feature\":2,\"selected\":true}},{\"itemId\":7,\"info\":{\"feature\":4,\"selected\":true}}]," +
                "\"combinations\":[" + Combination(2, "chasingfireflies_fireflies1") + "," + Combination(4, "chasingfireflies_fireflies3") + "]}");
            var bus = _session.Resolve<IEventBusService>();

            _app.Host.Run(() => bus.Publish("BRITEVEX.BonusGame", "StartBonusGame", new BonusGameData(string.Empty, 0, "ChasingFireflies", BonusLaunchModes.Mfe)));
            TapItem(2);
            Assert.Empty(_popups);
            TapItem(7);

            // The prize is checked against the last pick's jackpot amount, 7000, not the answer's
            // totalWin of 7300.
            FeatureLogin.WaitUntil(() => !_prizes.IsEmpty);
            var popup = _popups.Single();
            Assert.Equal(("GRAND_JACKPOT", "7,000"), ((string)popup["type"], (string)popup["text_0"]));
            Assert.Equal(7000d, Assert.IsType<BonusGameWinDataDto>(_prizes.Single()).WinAmount);
        }

        /// <summary>
        /// The combination id is the feature id. For example, Combination(4, "r") gives
        /// {"combinationId":4,"features":[{"id":4}],"rewards":[{"type":"GOODS","info":{"rewardId":"r"}}]},
        /// which matches a selected item whose feature is 4.
        /// </summary>
        private static string Combination(int feature, string rewardId) =>
            $"{{\"combinationId\":{feature},\"features\":[{{\"id\":{feature}}}],\"rewards\":[{{\"type\":\"GOODS\",\"info\":{{\"rewardId\":\"{rewardId}\"}}}}]}}";

        /// <summary>Taps the item (as a player does while the game is not yet listening) until the game sends the pick.</summary>
        private void TapItem(int item) => FeatureLogin.WaitUntil(() =>
        {
            // The null-conditional calls make a tap a no-op while the scene or item is not yet
            // there, so WaitUntil simply retries.
            _app.Host.Run(() => Lobby().BfSearch<ContainerNode>("game")?.BfSearch<WidgetNode>("item_" + item)?.Tap());
            // A pick counts as sent once the server has logged a request to the item's path; item
            // 7, for example, is bonusgame/game/g-1/7.
            return _server.RequestsTo("bonusgame/game/g-1/" + item).Count > 0;
        }, 10000);

        /// <summary>
        /// The root view of the app's observable view context, searched for the game's container.
        /// </summary>
        private ContainerNode Lobby() => _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View;

        public void Dispose()
        {
            // The subscriptions and the session are disposed on the host, subscriptions first,
            // before the app itself is disposed.
            _app.Host.Run(() =>
            {
                _subscriptions.ForEach(s => s.Dispose());
                _session.Dispose();
            });
            _app.Dispose();
            _server.Dispose();
            // The variables are cleared so the next test in the collection does not start with
            // them.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // An IOException while deleting is swallowed, which leaves the folder behind.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
