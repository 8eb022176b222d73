/*
 * Runs end-to-end xUnit tests of pick, dice, wheel and mode-choice bonus games. Each test stores
 * one open game `g-1` of a type on the local server, along with its preview and an answer for each
 * picked item id. It then publishes `StartBonusGame` on the event bus and drives the loaded scene
 * by tapping nodes on the host thread. The constructor writes scene files of node ids into a
 * temporary content root, points the app at that root and at the server through environment
 * variables, logs in, and subscribes recorders for ended games and reward events. Tests poll with
 * `FeatureLogin.WaitUntil` until the server has logged a pick request or a game has ended. They
 * then assert on the recorded rewards, scene text, vibrations or tracked events, and `Dispose`
 * tears everything down in reverse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BonusGame.Api.Model.Dto;
using BRITEVEX.BonusGame.Common;
using EventBus;
using EventBus.Events.Data;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// More of 125's pick, dice and wheel bonus game configurations in the signed-in program, each started by its type through the bonus game host
    /// (as a machine's feature starts it), shown from the bonus game service's preview, played by tapping its nodes
    /// as a player would with the service's answers to the picks, and ended with its reward handed on.
    /// </summary>
    [Collection("App")]
    public sealed class BonusGamePickConfigurationsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own temporary folder
        /// of scene files, which `Dispose` deletes afterwards.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "bonuspicks-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Started once per test. `Start` stores responses on it by request path, and the tests
        /// read back what the game asked for through `RequestsTo(path)`, counting the requests made
        /// to that path.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        /// <summary>
        /// Started only after the content root and server URL environment variables are set, so
        /// both are already in place when `TestApp.Start` runs.
        /// </summary>
        private readonly TestApp _app;
        /// <summary>
        /// The logged-in scope from `FeatureLogin.LogIn`; the event bus used by the tests is
        /// resolved from it, and `Dispose` disposes it on the host thread.
        /// </summary>
        private readonly ILifetimeScope _session;
        /// <summary>
        /// Receives the `Type` of every `BonusGameEnded` event in arrival order; tests treat `Count
        /// == 1` as "the bonus game finished once".
        /// </summary>
        private readonly List<string> _ended = new List<string>();
        /// <summary>
        /// Receives every event of the six reward names subscribed in the constructor, tagged with
        /// its name. Tests look them up with `Single`, so a missing event or a second event of the
        /// same name fails the test.
        /// </summary>
        private readonly List<(string Name, object Data)> _rewards = new List<(string, object)>();
        /// <summary>
        /// Holds the constructor's subscriptions and any a test adds. `Dispose` disposes them
        /// first, so no recorder runs while the session and app are torn down.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>The device's vibrations, as the games asked for them.</summary>
        private List<Monosyne.Device.VibrateType> Vibrations => ((Monosyne.Device.VibrationDevice)_app.Game.Platform.VibrationDevice).Vibrations;

        /// <summary>Scenes whose items the games find by walking them: the ids below the scene's root, one a line.</summary>
        private static readonly Dictionary<string, string> SceneTrees = new Dictionary<string, string>
        {
            [BRITEVEX.BastilleBonus.BonusGameContainer.BastilleBonusConstants.BonusResourcePath] = "main/item_0\nmain/item_1\nmain/item_2\nmain/item_3\nmain/item_4",
            [BRITEVEX.LasVegasBonus.BonusGameContainer.LasVegasBonusConstants.BonusResourcePath] = "main/item_0\nmain/item_1\nmain/item_2\nmain/item_3",
            [BRITEVEX.LondonBonus.BonusGameContainer.LondonBonusConstants.BonusResourcePath] = "main/dice_0\nmain/dice_1\nmain/dice_2",
            ["PickLines/EiffelTower/game/scene@.object"] = string.Join("\n", Enumerable.Range(0, 28).Select(i => $"main_mc/item_{i}")),
            ["PickLines/GoingOutBonus/game/scene@.object"] = string.Join("\n", Enumerable.Range(0, 28).Select(i => $"main_mc/item_{i}")),
            ["FreeSpinsGameModule/FreeSpinsGame_5/scene@.object"] = "game/item_0\ngame/item_1\ngame/item_2",
            ["FreeSpinsGameModule/FreeSpinsGame_9/scene@.object"] = "game/item_0\ngame/item_1\ngame/item_2",
            ["FreeSpinsGameModule/FreeSpinsGame_13/scene@.object"] = "game/item_0\ngame/item_1\ngame/item_2",
            ["FreeSpinsGameModule/FreeSpinsGame_11/scene@.object"] = "game/item_0\ngame/item_1\ngame/item_2",
            ["FreeSpinsGameModule/FreeSpinsGame_12/scene@.object"] = string.Join("\n", Enumerable.Range(0, 5).Select(i => $"game/item_{i}")),
            [BRITEVEX.FancyWheelsBonus.BonusGameContainer.FancyWheelsConstants.ResourcePath] = "main_mc/spinBtn_0\nmain_mc/spinBtn_1\n" +
                string.Join("\n", Enumerable.Range(0, 5).Select(i => $"main_mc/item_{i}")),
            [BRITEVEX.MatchThreeRapidChili.BonusGameContainer.SmokinRapidConstants.MiniGameResourcePath] =
                string.Join("\n", Enumerable.Range(0, 20).Select(i => $"game/item_{i}")),
            ["DiceModule/Lucky8DiceBonus/game/scene@.object"] = string.Join("\n", Enumerable.Range(0, 8).Select(i => $"root/btn_item_{i}")) + "\ngame/progress:ProgressBarNode",
        };


        /// <summary>
        /// Sets up everything every test needs, in a fixed order: write the scene files, set the
        /// environment, start the app, log in, then subscribe the recorders.
        /// </summary>
        public BonusGamePickConfigurationsTests()
        {
            // Each key is a path relative to the content root, and its value becomes the file's
            // text, one node id a line. For example, the `EiffelTower` entry has 28 lines,
            // `main_mc/item_0` to `main_mc/item_27`, which the tower tests use as four rows of
            // seven.
            foreach (var scene in SceneTrees)
            {
                var file = Path.Combine(_root, scene.Key);
                // The keys use forward slashes, which `Path.GetDirectoryName` accepts. Creating an
                // existing folder does nothing, so keys sharing a folder, such as the free spins
                // scenes, do not clash.
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, scene.Value);
            }
            // These variables are process-wide; `Dispose` clears them. The class shares the xUnit
            // "App" collection, whose tests do not run in parallel, so no other test in that
            // collection sees a different root or URL while this one runs.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // The single dynamic config entry this class sets; its value is 10, in seconds as the
            // key's name reads.
            _app = TestApp.Start(dynamicConfig: new Dictionary<string, object> { ["external_game:default_download_timeout_sec"] = 10 });
            // A constructor cannot await, so the login task is blocked on with
            // `GetAwaiter().GetResult()`, which rethrows a login failure directly instead of
            // wrapped in an `AggregateException`.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            var bus = _session.Resolve<IEventBusService>();
            // Every test's final wait checks this list, so a test that never ends its game times
            // out there.
            _subscriptions.Add(bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", d => _ended.Add(d.Type)));
            // Subscribed as `object` because each event carries a different payload type; tests
            // cast `Data` to the DTO they expect. Since C# 5 the foreach variable is fresh on each
            // pass, so each handler records its own event name.
            foreach (var reward in new[] { "BonusGameFreeSpinsGiven", "BonusGameGameFieldPickGiven", "BonusGameRespinsGiven", "SecondCurrencyUpdated", "BonusGameFinishedWithPrize", "BonusGameInfo" })
                _subscriptions.Add(bus.Subscribe<object>("BRITEVEX.BonusGame", reward, r => _rewards.Add((reward, r))));
        }

        /// <summary>
        /// A five-tile pick in which the completed combination's multiplier scales the average bet.
        /// </summary>
        [Fact]
        public void BastilleTilePickPaysTheAverageBetTimesTheCompletedCombinationsMultiplier()
        {
            // Three combinations paying x2, x4 and x8 the average bet (100); the pick completes the second.
            string Combinations(int complete) => string.Join(",", new[] { 2, 4, 8 }.Select((m, i) => $"{{\"combinationId\":{i},\"complete\":{(i == complete).ToString().ToLowerInvariant()}," +
                $"\"features\":[{{\"id\":{i},\"matched\":{(i == complete).ToString().ToLowerInvariant()}}}],\"rewards\":[{{\"type\":\"COINS_MULTIPLIER\",\"value\":{m}}}]}}"));
            // With selected = -1 no tile is marked, as in the preview. Each tile's feature is its
            // index mod 3, so tiles 0 to 4 carry features 0, 1, 2, 0, 1.
            string Items(int selected) => string.Join(",", Enumerable.Range(0, 5).Select(i =>
                $"{{\"itemId\":{i},\"info\":{{\"selected\":{(i == selected).ToString().ToLowerInvariant()},\"feature\":{i % 3}}}}}"));
            // The preview has no selected tile and no complete combination. The answer to item 1
            // marks tile 1 selected, completes combination 1 (x4) and ends the game.
            Start("Bastille", "{\"info\":{\"seed\":100},\"items\":[" + Items(-1) + "],\"combinations\":[" + Combinations(-1) + "]}",
                (1, "{\"gameOver\":true,\"info\":{},\"selectedItems\":[" + Items(1) + "],\"combinations\":[" + Combinations(1) + "]}"));

            // Both taps repeat on every poll, because the start button and the tiles only appear
            // once the scene has loaded and the game is listening. The loop stops once the server
            // has logged the pick of item 1.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_start")?.Tap());
                _app.Host.Run(() => Lobby().BfSearch<ContainerNode>("main")?.BfSearch<WidgetNode>("item_1")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/1").Count > 0;
            }, 10000);
            // The back-to-game button only shows after the result, so it too is tapped until the
            // end event arrives.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_backToGame")?.Tap());
                return _ended.Count == 1;
            }, 30000);
            // `Single` also checks that exactly one prize event was published.
            var prize = (BonusGameWinDataDto)_rewards.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            // 400 is the completed combination 1's x4 times the average bet of 100.
            Assert.Equal(400d, prize.WinAmount);
        }

        /// <summary>
        /// A reward-only game with no items: it shows a coin amount, asks the video player for a
        /// video and ends when its close button is tapped.
        /// </summary>
        [Fact]
        public void CubsAndJoeysFirstTimeRewardShowsItsAmountPlaysItsVideoAndEndsOnClose()
        {
            // Filled by the request handler below with each asset key the game asks to play.
            var videos = new List<string>();
            // Answers every `PlayVideoByAssetsService` request at once with an empty
            // `UnitSerializable` and records its key. The `using` removes the handler when the
            // test ends.
            using (_session.Resolve<IEventBusService>().SubscribeRequest<VideoAsked, UnitSerializable>("BRITEVEX.VideoPlayer", "PlayVideoByAssetsService",
                (asked, cts) => { videos.Add(asked.AssetKey); return Task.FromResult(new UnitSerializable()); }))
            {
                // One combination with a `COINS` reward of amount 2500. Item 0 is answered with
                // the shared `GameOver` reply.
                Start("CubsAndJoeysFTUE", "{\"info\":{},\"items\":[],\"combinations\":[{\"combinationId\":0,\"features\":[]," +
                    "\"rewards\":[{\"type\":\"COINS\",\"info\":{\"amount\":2500}}]}]}", (0, GameOver));
                FeatureLogin.WaitUntil(() => videos.Count == 1, 10000);
                // The asset key is compared exactly as the game sent it.
                Assert.Equal("machineAssets499", videos.Single());
                // The amount 2500 shows with a thousands separator, as "2,500".
                Assert.Equal("2,500", _app.Host.Run(() => TextOf("win_txt")));

                // `Tap` waits until the button exists and is enabled, then taps it once.
                Tap("closed_btn");
                FeatureLogin.WaitUntil(() => _ended.Count == 1, 10000);
                // Closing sent exactly one pick request, for item 0.
                Assert.Single(_server.RequestsTo("bonusgame/game/g-1/0"));
            }
        }

        /// <summary>
        /// The won set is found through the items' features: after the pick every item carries
        /// feature 2.
        /// </summary>
        [Fact]
        public void LasVegasTilePickPaysTheAverageBetTimesTheWonSetsMultiplier()
        {
            // A round after the first (the first is the server's own opening pick). Four sets: 0 the jackpot (no multiplier of its own), 1-3 paying 5, 10 and 15 times the average bet (100).
            var sets = string.Join(",", Enumerable.Range(0, 4).Select(i => $"{{\"combinationId\":{i},\"features\":[],\"info\":{{\"featureId\":{i}}},\"rewards\":[" +
                (i == 0 ? "" : $"{{\"type\":\"COINS_MULTIPLIER\",\"value\":{i * 5}}}") + "]}"));
            // Before the pick every item's feature is -1. In the answer (selected = 3) every
            // item's feature is 2, which matches set 2's `featureId`.
            string Items(int selected) => string.Join(",", Enumerable.Range(0, 4).Select(i =>
                $"{{\"itemId\":{i},\"info\":{{\"selected\":{(i == selected).ToString().ToLowerInvariant()},\"feature\":{(selected < 0 ? -1 : 2)}}}}}"));
            // `roundId` 1 puts the game past the opening pick.
            Start("LasVegas", "{\"info\":{\"seed\":100,\"roundId\":1},\"items\":[" + Items(-1) + "],\"combinations\":[" + sets + "]}",
                (3, "{\"gameOver\":true,\"selectedItems\":[" + Items(3) + "],\"combinations\":[" + sets + "]}"));

            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_start")?.Tap());
                _app.Host.Run(() => Lobby().BfSearch<ContainerNode>("main")?.BfSearch<WidgetNode>("item_3")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/3").Count > 0;
            }, 10000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_backToGame")?.Tap());
                return _ended.Count == 1;
            }, 30000);
            var prize = (BonusGameWinDataDto)_rewards.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            // 1000 is set 2's x10 (2 × 5) times the average bet of 100.
            Assert.Equal(1000d, prize.WinAmount);
        }

        /// <summary>
        /// Here every set has a multiplier, including jackpot set 0 at x50.
        /// </summary>
        [Fact]
        public void LasVegasPickWinningTheJackpotSetShowsTheJackpotPopupAndPaysItsMultiplierTimesTheBet()
        {
            // Set 0 is the jackpot, here worth 50 times the average bet (100); the pick completes it.
            var sets = string.Join(",", Enumerable.Range(0, 4).Select(i => $"{{\"combinationId\":{i},\"features\":[],\"info\":{{\"featureId\":{i}}}," +
                $"\"rewards\":[{{\"type\":\"COINS_MULTIPLIER\",\"value\":{(i == 0 ? 50 : i * 5)}}}]}}"));
            // In the answer the picked item 3 gets feature 0 and the others keep their index, so
            // the features read 0, 1, 2, 0 and set 0, the jackpot, is the one won.
            string Items(int selected) => string.Join(",", Enumerable.Range(0, 4).Select(i =>
                $"{{\"itemId\":{i},\"info\":{{\"selected\":{(i == selected).ToString().ToLowerInvariant()},\"feature\":{(selected < 0 ? -1 : i == selected ? 0 : i)}}}}}"));
            Start("LasVegas", "{\"info\":{\"seed\":100,\"roundId\":1},\"items\":[" + Items(-1) + "],\"combinations\":[" + sets + "]}",
                (3, "{\"gameOver\":true,\"selectedItems\":[" + Items(3) + "],\"combinations\":[" + sets + "]}"));

            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_start")?.Tap());
                _app.Host.Run(() => Lobby().BfSearch<ContainerNode>("main")?.BfSearch<WidgetNode>("item_3")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/3").Count > 0;
            }, 10000);
            // The jackpot popup counts as shown once its state machine's active state id is
            // "show"; polled for up to 30 s.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<ControlNode>("end_popup_las_vegas_JP")?.StateMachine.ActiveState?.Id == "show"), 30000);
            // 5000 is x50 times 100, shown as "5,000" in the popup's total.
            Assert.Equal("5,000", _app.Host.Run(() => TextOf("txt_totalWin")));
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_backToGame")?.Tap());
                return _ended.Count == 1;
            }, 30000);
            var prize = (BonusGameWinDataDto)_rewards.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            Assert.Equal(5000d, prize.WinAmount);
        }

        /// <summary>
        /// Opens and closes the rules popup and then checks that no pick was ever sent.
        /// </summary>
        [Fact]
        public void LasVegasHelpButtonOpensTheHelpPageAndItsCloseGoesBackToTheGameWithoutAPick()
        {
            // Four unselected items with feature -1, and below them four sets without rewards; the
            // game is never meant to pay here.
            var items = string.Join(",", Enumerable.Range(0, 4).Select(i => $"{{\"itemId\":{i},\"info\":{{\"selected\":false,\"feature\":-1}}}}"));
            var sets = string.Join(",", Enumerable.Range(0, 4).Select(i => $"{{\"combinationId\":{i},\"features\":[],\"info\":{{\"featureId\":{i}}},\"rewards\":[]}}"));
            // No pick answers are stored, since the test must not pick.
            Start("LasVegas", "{\"info\":{\"seed\":100,\"roundId\":1},\"items\":[" + items + "],\"combinations\":[" + sets + "]}");

            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_start")?.Tap());
                // The help button sits under the same `main` container as the items.
                _app.Host.Run(() => Lobby().BfSearch<ContainerNode>("main")?.BfSearch<WidgetNode>("btn_moreInfo")?.Tap());
                // Repeats both taps until a `RulesInfoPopup` node exists in the view.
                return _app.Host.Run(() => Lobby().FindByType<BRITEVEX.BonusGame.Controller.Popups.RulesInfoPopup>().Any());
            }, 15000);
            // `Single` also checks that only one rules popup was opened.
            _app.Host.Run(() => Lobby().FindByType<BRITEVEX.BonusGame.Controller.Popups.RulesInfoPopup>().Single().BfSearch<ButtonNode>("btn_close").Tap());
            // Back in the game means the help button has returned to its "up" state and no rules
            // popup remains in the view.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_moreInfo")?.StateMachine.ActiveState?.Id == "up" &&
                !Lobby().FindByType<BRITEVEX.BonusGame.Controller.Popups.RulesInfoPopup>().Any()), 15000);
            // No request was made for any of items 0 to 3.
            Assert.All(Enumerable.Range(0, 4), i => Assert.Empty(_server.RequestsTo("bonusgame/game/g-1/" + i)));
        }

        /// <summary>
        /// A three-dice line in which the picked die's combination sets the multiplier.
        /// </summary>
        [Fact]
        public void LondonDicePickOnTheNextLinePaysTheServersMultiplierTimesTheAverageBet()
        {
            // Three dice on line 1 (the line after the last one played), each paying its own multiplier.
            string Dice(int selected) => string.Join(",", Enumerable.Range(0, 3).Select(i =>
                $"{{\"itemId\":{i},\"info\":{{\"selected\":{(i == selected).ToString().ToLowerInvariant()},\"feature\":{i},\"groupId\":1}}}}"));
            // Combinations 0, 1 and 2 pay x2, x3 and x4; only the one at index `complete` is
            // marked complete.
            string Combinations(int complete) => string.Join(",", Enumerable.Range(0, 3).Select(i =>
                $"{{\"combinationId\":{i},\"complete\":{(i == complete).ToString().ToLowerInvariant()},\"features\":[],\"rewards\":[{{\"type\":\"COINS_MULTIPLIER\",\"value\":{i + 2}}}]}}"));
            Start("London", "{\"info\":{\"seed\":100,\"simpleValues\":{\"winMultiplier\":0,\"selectedDiceId\":-1,\"lineId\":0,\"attempts\":0}}," +
                "\"items\":[" + Dice(-1) + "],\"combinations\":[" + Combinations(-1) + "]}",
                (1, "{\"gameOver\":true,\"info\":{\"simpleValues\":{\"winMultiplier\":3,\"selectedDiceId\":1,\"lineId\":1,\"attempts\":1}}," +
                    "\"selectedItems\":[" + Dice(1) + "],\"combinations\":[" + Combinations(1) + "]}"));

            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_start")?.Tap());
                // The dice are found by id under the `main` container, as the London scene file
                // lists them.
                _app.Host.Run(() => Lobby().BfSearch<ContainerNode>("main")?.BfSearch<WidgetNode>("dice_1")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/1").Count > 0;
            }, 10000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_backToGame")?.Tap());
                return _ended.Count == 1;
            }, 30000);
            var prize = (BonusGameWinDataDto)_rewards.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            // 300 is x3 times 100. Combination 1's value (1 + 2) and the answer's `winMultiplier`
            // are both 3, so this test does not tell which of the two the game uses.
            Assert.Equal(300d, prize.WinAmount);
        }

        /// <summary>
        /// A respins reward game, also checked for the feature tracking event it sends.
        /// </summary>
        [Fact]
        public void GrizzlyKingCoinGrabGrantsTheRespinsAndTracksARepeatWinOfNothing()
        {
            // The single combination's `RESPINS` reward gives 4 spins at a total bet of 200 and a
            // repeat win amount of 0.
            Start("GrizzlyKingSuperCoinGrab", "{\"info\":{},\"items\":[],\"combinations\":[{\"combinationId\":0,\"features\":[]," +
                "\"rewards\":[{\"type\":\"RESPINS\",\"info\":{\"spinCount\":4,\"totalBet\":200,\"repeatWinAmount\":0}}]}]}", (0, GameOver));

            Tap("btn_backToGame");
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 10000);
            var respins = (BonusRespinsRewardDataDto)_rewards.Single(r => r.Name == "BonusGameRespinsGiven").Data;
            // Both the total and the current respin count are the reward's 4, and the one
            // combination amount is the repeat win amount 0.
            Assert.Equal((4, 4, 0d), (respins.Total, respins.Current, respins.ExternalGameCombinationAmounts.Single()));
            // `Single` fails if the tracking event was sent twice or not at all.
            var tracked = _app.Resolve<EventStreaming.EventStreamingService>().SentEvents.Single(e => e.Name == "MachineFeatureTrackingEvent");
            // Only the first two field values are compared, in the order the event carries them.
            Assert.Equal(new[] { "GrizzlyKingSuperCoinGrabBonus", "493" }, tracked.Fields.Select(f => f.Value).Take(2));
        }

        /// <summary>
        /// A dice roll in which the final answer, not the combinations, decides the win.
        /// </summary>
        [Fact]
        public void Lucky8DiceRollThatPlaysAgainToTheEndPaysTheServersTotalWin()
        {
            // Eleven combinations: nine with the meter's values (eight dice counts and the grand), then the two play-again results.
            string Combinations(int complete) => string.Join(",", Enumerable.Range(0, 11).Select(i =>
                $"{{\"combinationId\":{i},\"complete\":{(i == complete).ToString().ToLowerInvariant()},\"features\":[]" +
                (i < 9 ? $",\"rewards\":[{{\"type\":\"COINS\",\"value\":{(i + 1) * 10}}}]}}" : "}")));
            // The first nine combinations pay `COINS` values 10 to 90; the last two (9 and 10)
            // carry no rewards. The answer to item 2 ends the game with `picksLeft` 0 and
            // `totalWin` 800, and completes combination 9.
            Start("AmazeMeDice", "{\"info\":{\"roundId\":-1,\"picksLeft\":2,\"totalWin\":0},\"items\":[],\"combinations\":[" + Combinations(-1) + "]}",
                (2, "{\"gameOver\":true,\"info\":{\"picksLeft\":0,\"totalWin\":800},\"selectedItems\":[{\"itemId\":2,\"info\":{\"selected\":true}}]," +
                    "\"combinations\":[" + Combinations(9) + "]}"));

            FeatureLogin.WaitUntil(() =>
            {
                // This scene's first button is `btn_back`, and its items live under `root` as
                // `btn_item_n`.
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_back")?.Tap());
                _app.Host.Run(() => Lobby().BfSearch<ContainerNode>("root")?.BfSearch<WidgetNode>("btn_item_2")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/2").Count > 0;
            }, 10000);
            FeatureLogin.WaitUntil(() =>
            {
                // This game ends through its own `btn_backToGame_win` button.
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_backToGame_win")?.Tap());
                return _ended.Count == 1;
            }, 30000);
            var prize = (BonusGameWinDataDto)_rewards.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            // 800 matches no combination's value (at most 90; all nine together sum to 450), so it
            // can only come from the answer's `totalWin`.
            Assert.Equal(800d, prize.WinAmount);
        }

        /// <summary>
        /// A tower of rows of seven items in which a losing pick keeps what the earlier rows won.
        /// </summary>
        [Fact]
        public void EiffelTowerLosingPickOnTheSavedSecondRowPaysTheBetTimesTheRowsWonBefore()
        {
            // Seven items a row: feature 0 wins the row, 1 ends the game, 2-6 pay their number times the average bet (100).
            // The first row was played (its item 2 paid x5); the player is on the second row and picks its third item.
            var combinations = string.Join(",", Enumerable.Range(0, 7).Select(f => $"{{\"combinationId\":{f},\"complete\":{(f == 5 || f == 1).ToString().ToLowerInvariant()}," +
                $"\"features\":[{{\"id\":{f}}}],\"rewards\":[{{\"type\":\"{(f == 0 ? "WIN_ALL" : f == 1 ? "END_GAME" : "COINS_MULTIPLIER")}\",\"value\":{(f < 2 ? 0 : f)}}}]}}"));
            // Each row's first item has feature 0. The selected item gets feature 5 on row 0 and
            // feature 1 (end game) on later rows, and the rest get 2 + i mod 4. For row 1 that
            // makes items 7 to 13 read 0, 2, 3, 4, 5, 2, 3 before the pick.
            string Row(int row, int selected, bool active) => string.Join(",", Enumerable.Range(row * 7, 7).Select(i =>
                $"{{\"itemId\":{i},\"info\":{{\"groupId\":{row},\"active\":{active.ToString().ToLowerInvariant()},\"selected\":{(i == selected).ToString().ToLowerInvariant()}," +
                $"\"feature\":{(i == row * 7 ? 0 : i == selected ? (row == 0 ? 5 : 1) : 2 + i % 4)}}}}}"));
            // Row 0 is inactive with its item 2 already picked (x5), and row 1 is active. The
            // answer for item 9 ends the game on `END_GAME`.
            Start("EiffelTower", "{\"info\":{\"seed\":100},\"items\":[" + Row(0, 2, false) + "," + Row(1, -1, true) + "],\"combinations\":[" + combinations + "]}",
                (9, "{\"gameOver\":true,\"info\":{},\"selectedItems\":[" + Row(1, 9, true) + "],\"combinations\":[" + combinations + "]}"));

            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_start")?.Tap());
                // Item ids run across the rows, so the second row's third item is `item_9` (7 +
                // 2).
                _app.Host.Run(() => Lobby().BfSearch<ContainerNode>("main_mc")?.BfSearch<WidgetNode>("item_9")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/9").Count > 0;
            }, 10000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_backToGame")?.Tap());
                return _ended.Count == 1;
            }, 30000);
            var prize = (BonusGameWinDataDto)_rewards.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            // The completed combinations are 5 (x5) and 1 (`END_GAME`, value 0), so the prize is 5
            // × 100 = 500.
            Assert.Equal(500d, prize.WinAmount);
            // The game asked the device to vibrate at least once.
            Assert.NotEmpty(Vibrations);
        }

        /// <summary>
        /// A win-all pick on the tower's last row.
        /// </summary>
        [Fact]
        public void EiffelTowerWinAllPickOnTheLastRowWinsTheWholeRowAndPaysItsMultipliersWithTheRowsBefore()
        {
            // The tower above, saved on its last row; its first item wins the whole row, whose items (x2 to x5; 99 selects them all) the
            // service completes beside the first row's x5.
            string Combinations(bool won) => string.Join(",", Enumerable.Range(0, 7).Select(f => $"{{\"combinationId\":{f},\"complete\":{(f == 5 || won && f != 1 && f != 6).ToString().ToLowerInvariant()}," +
                $"\"features\":[{{\"id\":{f}}}],\"rewards\":[{{\"type\":\"{(f == 0 ? "WIN_ALL" : f == 1 ? "END_GAME" : "COINS_MULTIPLIER")}\",\"value\":{(f < 2 ? 0 : f)}}}]}}"));
            // Here item 2 always has feature 5, and a selected value of 99 marks every item in the
            // row, as the win-all answer does. Row 3's items 21 to 27 read features 0, 4, 5, 2, 3,
            // 4, 5.
            string Row(int row, int selected, bool active) => string.Join(",", Enumerable.Range(row * 7, 7).Select(i =>
                $"{{\"itemId\":{i},\"info\":{{\"groupId\":{row},\"active\":{active.ToString().ToLowerInvariant()},\"selected\":{(i == selected || selected == 99).ToString().ToLowerInvariant()}," +
                $"\"feature\":{(i == row * 7 ? 0 : i == 2 ? 5 : 2 + i % 4)}}}}}"));
            // Rows 0 to 2 are inactive (only row 0 has a pick) and row 3 is active. The answer for
            // item 21 selects the whole row and completes combinations 0, 2, 3, 4 and 5.
            Start("EiffelTower", "{\"info\":{\"seed\":100},\"items\":[" + Row(0, 2, false) + "," + Row(1, -1, false) + "," + Row(2, -1, false) + "," + Row(3, -1, true) +
                "],\"combinations\":[" + Combinations(false) + "]}",
                (21, "{\"gameOver\":true,\"info\":{},\"selectedItems\":[" + Row(3, 99, true) + "],\"combinations\":[" + Combinations(true) + "]}"));

            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_start")?.Tap());
                _app.Host.Run(() => Lobby().BfSearch<ContainerNode>("main_mc")?.BfSearch<WidgetNode>("item_21")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/21").Count > 0;
            }, 10000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_backToGame")?.Tap());
                return _ended.Count == 1;
            }, 30000);
            var prize = (BonusGameWinDataDto)_rewards.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            // 1400 is the completed multipliers 2 + 3 + 4 + 5 = 14 times 100; combination 5 counts
            // once even though both rows hold an x5, and `WIN_ALL`'s value is 0.
            Assert.Equal(1400d, prize.WinAmount);
            // The win-all result asked for at least one `Medium` vibration.
            Assert.Contains(Monosyne.Device.VibrateType.Medium, Vibrations);
        }

        /// <summary>
        /// The same tower data under the "GoingOut" type, checking its label format as well as the
        /// prize.
        /// </summary>
        [Fact]
        public void GoingOutTowerShowsItsMultipliersSignFirstAndPaysTheRowsWonBefore()
        {
            // The Eiffel tower's game above in the Going Out configuration: the played first row's item 2 shows its x5 as "X5".
            var combinations = string.Join(",", Enumerable.Range(0, 7).Select(f => $"{{\"combinationId\":{f},\"complete\":{(f == 5 || f == 1).ToString().ToLowerInvariant()}," +
                $"\"features\":[{{\"id\":{f}}}],\"rewards\":[{{\"type\":\"{(f == 0 ? "WIN_ALL" : f == 1 ? "END_GAME" : "COINS_MULTIPLIER")}\",\"value\":{(f < 2 ? 0 : f)}}}]}}"));
            string Row(int row, int selected, bool active) => string.Join(",", Enumerable.Range(row * 7, 7).Select(i =>
                $"{{\"itemId\":{i},\"info\":{{\"groupId\":{row},\"active\":{active.ToString().ToLowerInvariant()},\"selected\":{(i == selected).ToString().ToLowerInvariant()}," +
                $"\"feature\":{(i == row * 7 ? 0 : i == selected ? (row == 0 ? 5 : 1) : 2 + i % 4)}}}}}"));
            Start("GoingOut", "{\"info\":{\"seed\":100},\"items\":[" + Row(0, 2, false) + "," + Row(1, -1, true) + "],\"combinations\":[" + combinations + "]}",
                (9, "{\"gameOver\":true,\"info\":{},\"selectedItems\":[" + Row(1, 9, true) + "],\"combinations\":[" + combinations + "]}"));

            // Before any play, waits for row 0's item 2 to show "X5". The label node may be the
            // item itself or the first `BitmapTextNode` inside it.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<ContainerNode>("main_mc")?.BfSearch<AbstractNode>("item_2") is AbstractNode item
                && (item as BitmapTextNode ?? item.FindByType<BitmapTextNode>().FirstOrDefault())?.Text == "X5"), 10000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_start")?.Tap());
                _app.Host.Run(() => Lobby().BfSearch<ContainerNode>("main_mc")?.BfSearch<WidgetNode>("item_9")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/9").Count > 0;
            }, 10000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_backToGame")?.Tap());
                return _ended.Count == 1;
            }, 30000);
            var prize = (BonusGameWinDataDto)_rewards.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            // As in the Eiffel losing pick: row 0's x5 times 100.
            Assert.Equal(500d, prize.WinAmount);
        }

        /// <summary>
        /// A mode choice in which each mode's reward carries its own spins, mode and total bet.
        /// </summary>
        [Fact]
        public void FreeSpinsModeChoiceShowsEachModesSpinsAndGrantsThePickedOne()
        {
            // Three modes: 5, 10 and 20 free spins; the player picks the second, which the service completes.
            string Modes(int complete) => string.Join(",", new[] { 5, 10, 20 }.Select((amount, i) => $"{{\"combinationId\":{i},\"complete\":{(i == complete).ToString().ToLowerInvariant()}," +
                $"\"features\":[],\"rewards\":[{{\"type\":\"FREE_SPINS\",\"info\":{{\"amount\":{amount},\"fsMode\":{i + 1},\"totalBetValue\":300}}}}]}}"));
            Start("HappyPawsAnimalSelection", "{\"info\":{},\"items\":[],\"combinations\":[" + Modes(-1) + "]}",
                (1, "{\"gameOver\":true,\"selectedItems\":[{\"itemId\":1}],\"combinations\":[" + Modes(1) + "]}"));
            // Waits until the third mode's spins (20) are shown, so the modes are on screen before
            // the pick.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("fs_count_2")) == "20", 10000);

            // Item 1 is the second mode; the stored answer completes combination 1.
            TapItem("game", "item_1", 1);
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 15000);
            var reward = (BonusFreeSpinsRewardDataDto)_rewards.Single(r => r.Name == "BonusGameFreeSpinsGiven").Data;
            // 10 spins and mode 2 come from combination 1 (amount 10, `fsMode` 1 + 1); 300 is the
            // reward's `totalBetValue`.
            Assert.Equal((10, 2, 300d), (reward.FreeSpins, reward.FreeSpinMode, reward.TotalBetValue));
        }

        /// <summary>
        /// A choice of multipliers applied to the reward's win amounts.
        /// </summary>
        [Fact]
        public void HappyRedModeChoiceShowsEachMultipliersWinAndScalesTheRewardsWinsByThePickedOne()
        {
            // The multipliers x0.5, x1 and x2 are the configuration's; the player picks the third (x2).
            Start("HappyRed", "{\"info\":{},\"items\":[],\"combinations\":[{\"combinationId\":0,\"complete\":false,\"features\":[]," +
                "\"rewards\":[{\"type\":\"FREE_SPINS\",\"info\":{\"combinationsWinAmounts\":[100]}}]}]}",
                (2, "{\"gameOver\":true,\"selectedItems\":[{\"itemId\":2}],\"combinations\":[{\"combinationId\":0,\"complete\":true,\"features\":[]," +
                    "\"rewards\":[{\"type\":\"FREE_SPINS\",\"info\":{\"freeSpinAmount\":8,\"freeSpinMode\":3,\"combinationsWinAmounts\":[100,300]}}]}]}"));
            // The preview's win amount 100 times the third multiplier x2 shows 200, and times x0.5
            // shows 50 on the first.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("fs_count_2")) == "200", 10000);
            Assert.Equal("50", _app.Host.Run(() => TextOf("fs_count_0")));

            // Picking item 2 takes the x2 multiplier.
            TapItem("game", "item_2", 2);
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 15000);
            var reward = (BonusFreeSpinsRewardDataDto)_rewards.Single(r => r.Name == "BonusGameFreeSpinsGiven").Data;
            // The spins and mode come straight from the answer's `freeSpinAmount` 8 and
            // `freeSpinMode` 3.
            Assert.Equal((8, 3), (reward.FreeSpins, reward.FreeSpinMode));
            // The answer's amounts 100 and 300 are each doubled by the picked x2, giving 200 and
            // 600.
            Assert.Equal(new[] { 200d, 600d }, reward.ExternalGameCombinationAmounts);
        }

        /// <summary>
        /// Checks the defaults when the answer gives only a spin count.
        /// </summary>
        [Fact]
        public void HappyRedRewardWithoutWinAmountsOrModeIsGrantedWithNoMode()
        {
            // The service's reward tells only the spins; the player picks the second multiplier (x1).
            Start("HappyRed", "{\"info\":{},\"items\":[],\"combinations\":[{\"combinationId\":0,\"complete\":false,\"features\":[]," +
                "\"rewards\":[{\"type\":\"FREE_SPINS\",\"info\":{\"combinationsWinAmounts\":[100]}}]}]}",
                (1, "{\"gameOver\":true,\"selectedItems\":[{\"itemId\":1}],\"combinations\":[{\"combinationId\":0,\"complete\":true,\"features\":[]," +
                    "\"rewards\":[{\"type\":\"FREE_SPINS\",\"info\":{\"freeSpinAmount\":8}}]}]}"));
            // 100 times the second multiplier x1 shows as "100".
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("fs_count_1")) == "100", 10000);

            TapItem("game", "item_1", 1);
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 15000);
            var reward = (BonusFreeSpinsRewardDataDto)_rewards.Single(r => r.Name == "BonusGameFreeSpinsGiven").Data;
            // Without a `freeSpinMode` in the reward the mode is -1.
            Assert.Equal((8, -1), (reward.FreeSpins, reward.FreeSpinMode));
            // Without `combinationsWinAmounts` the list is empty rather than null.
            Assert.Empty(reward.ExternalGameCombinationAmounts);
        }

        /// <summary>
        /// A mode choice with a leading no-mode combination and modes shown in reverse.
        /// </summary>
        [Fact]
        public void GrandSumoModeChoiceShowsTheModesChipsLastFirstAndGrantsThePickedModesSpinsWithItsChips()
        {
            // The service's first combination is no mode; modes 1-3 carry 10, 20 and 30 chips, shown from the last.
            string Modes(int complete) => "{\"combinationId\":0,\"complete\":false,\"features\":[],\"info\":{},\"rewards\":[]}," + string.Join(",",
                new[] { 10, 20, 30 }.Select((chips, i) => $"{{\"combinationId\":{i + 1},\"complete\":{(i + 1 == complete).ToString().ToLowerInvariant()},\"features\":[]," +
                    $"\"info\":{{\"chips\":{chips}}},\"rewards\":[{{\"type\":\"FREE_SPINS\",\"info\":{{\"amount\":{(i + 1) * 6},\"fsMode\":{i + 1},\"totalBetValue\":500}}}}]}}"));
            // The answer to item 1 completes combination 2: 20 chips and 12 spins (2 × 6) in mode
            // 2 at a total bet of 500.
            Start("GrandSumoFreeSpins", "{\"info\":{},\"items\":[],\"combinations\":[" + Modes(-1) + "]}",
                (1, "{\"gameOver\":true,\"selectedItems\":[{\"itemId\":1}],\"combinations\":[" + Modes(2) + "]}"));
            // Shown last first: slot 0 holds mode 3's 30 chips and slot 2 holds mode 1's 10 chips.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("fs_count_0")) == "30", 10000);
            Assert.Equal("10", _app.Host.Run(() => TextOf("fs_count_2")));

            TapItem("game", "item_1", 1);
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 15000);
            var reward = (BonusFreeSpinsRewardDataDto)_rewards.Single(r => r.Name == "BonusGameFreeSpinsGiven").Data;
            // All three values come from the completed combination 2's reward.
            Assert.Equal((12, 2, 500d), (reward.FreeSpins, reward.FreeSpinMode, reward.TotalBetValue));
            // The completed mode's chips (20) become the one combination amount.
            Assert.Equal(new[] { 20d }, reward.ExternalGameCombinationAmounts);
        }

        /// <summary>
        /// A coin grab whose reward is only handed on after the reveal.
        /// </summary>
        [Fact]
        public void SilverLionCoinGrabRevealsThePickedRoutesSpinsAndGrantsThemOnlyOnStart()
        {
            // Three routes of 8, 12 and 16 free spins behind the items; the pick of item 1 reveals route 2 (12 spins).
            string Routes(int complete) => string.Join(",", new[] { 8, 12, 16 }.Select((amount, i) => $"{{\"combinationId\":{i},\"complete\":{(i == complete).ToString().ToLowerInvariant()}," +
                $"\"features\":[],\"rewards\":[{{\"type\":\"FREE_SPINS\",\"info\":{{\"amount\":{amount},\"routeId\":{i + 1}}}}}]}}"));
            // The revealed items 0, 1 and 2 carry features 2, 1 and 0; only item 1, with feature
            // 1, is the player's pick.
            var revealed = string.Join(",", new[] { 2, 1, 0 }.Select((feature, i) => $"{{\"itemId\":{i},\"info\":{{\"feature\":{feature},\"selected\":{(i == 1).ToString().ToLowerInvariant()}}}}}"));
            Start("SilverLionCoinGrab", "{\"info\":{},\"items\":[],\"combinations\":[" + Routes(-1) + "]}",
                (1, "{\"gameOver\":true,\"selectedItems\":[" + revealed + "],\"combinations\":[" + Routes(1) + "]}"));

            TapItem("game", "item_1", 1);
            // The reveal shows combination 1's 12 spins.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("txt_freeSpins")) == "12", 10000);
            // Once the reveal is shown, no free spins reward has been published yet.
            Assert.DoesNotContain(_rewards, r => r.Name == "BonusGameFreeSpinsGiven");

            // The start button waits for its tap once the reveal has been held.
            FeatureLogin.WaitUntil(() =>
            {
                // Tapped on every poll until the game ends, so the tap that lands once the button
                // is ready counts.
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_start")?.Tap());
                return _ended.Count == 1;
            }, 30000);
            var reward = (BonusFreeSpinsRewardDataDto)_rewards.Single(r => r.Name == "BonusGameFreeSpinsGiven").Data;
            // 12 spins; the mode 2 equals combination 1's `routeId` (1 + 1).
            Assert.Equal((12, 2), (reward.FreeSpins, reward.FreeSpinMode));
        }

        /// <summary>
        /// A mystery free spins game that first asks the machine for an intro popup.
        /// </summary>
        [Fact]
        public void HighLifeMysteryIntroAsksTheMachineForItsPopupAndTheMysteryPickRevealsAndReplacesTheSpinsWithItsMultipliers()
        {
            // Four offers (features 0-3: 5, 10, 15 and 20 spins at x1, x2, x3) and the mystery item 4, whose pick wins 25 spins at x2, x4, x8.
            var intro = new List<object>();
            var bus = _session.Resolve<IEventBusService>();
            // Subscribed on the host thread. The handler records each popup request's `Data` and
            // sets `Skip` on its wait action; the lock guards `intro` because the test thread
            // reads it.
            _subscriptions.Add(_app.Host.Run(() => bus.Subscribe<BRITEVEX.SlotEventDispatcher.EventData.WaitActionAndData>("BRITEVEX.BonusGame", "ShowPopupExternalRequest", w =>
            {
                lock (intro) intro.Add(w.Data);
                w.WaitAction.Skip = true;
            })));
            // Items 0 to 3 carry features 0 to 3 (the offers); item 4 has feature -1, the mystery.
            var items = string.Join(",", Enumerable.Range(0, 5).Select(i => $"{{\"itemId\":{i},\"info\":{{\"feature\":{(i < 4 ? i : -1)}}}}}"));
            // Offers 0 to 3 pay `GOODS` amounts 5, 10, 15 and 20 (i + 1 times 5), all with
            // multipliers 1, 2, 3.
            var offers = string.Join(",", Enumerable.Range(0, 4).Select(i => $"{{\"combinationId\":{i},\"complete\":false,\"features\":[],\"info\":{{\"multipliers\":[1,2,3]}}," +
                $"\"rewards\":[{{\"type\":\"GOODS\",\"info\":{{\"amount\":{(i + 1) * 5}}}}}]}}"));
            Start("HighLifeMysteryFreeSpins", "{\"info\":{},\"items\":[" + items + "],\"combinations\":[" + offers + "]}",
                (4, "{\"gameOver\":true,\"selectedItems\":[{\"itemId\":4}],\"combinations\":[{\"combinationId\":4,\"complete\":true,\"features\":[]," +
                    "\"info\":{\"multipliers\":[2,4,8]},\"rewards\":[{\"type\":\"GOODS\",\"info\":{\"amount\":25,\"fsMode\":2}}]}]}"));
            // The fourth offer shows its 20 spins.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("fs_count_3")) == "20", 10000);
            Assert.Equal("x1, x2, x3", _app.Host.Run(() => TextOf("multiplier_count_3")));
            // By the time the offers show, exactly one popup request has arrived, its data the
            // double 5.
            lock (intro) Assert.Equal(new object[] { 5d }, intro);

            // Item 4 is answered with combination 4: 25 spins in mode 2 with multipliers 2, 4, 8.
            TapItem("game", "item_4", 4);
            // The end counters show the mystery's 25 spins and its multipliers.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("FS_counter_end")) == "25", 10000);
            Assert.Equal("x2, x4, x8", _app.Host.Run(() => TextOf("multi_counter_end")));
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 15000);
            var reward = (BonusFreeSpinsRewardDataDto)_rewards.Single(r => r.Name == "BonusGameFreeSpinsGiven").Data;
            // The reward marks its 25 spins as replacing the free spins rather than adding to
            // them.
            Assert.Equal((25, 2, BonusFreeSpinsRewardDataTypes.ReplaceFreeSpins), (reward.FreeSpins, reward.FreeSpinMode, reward.BonusFsRewardType));
        }

        /// <summary>
        /// A wheel restored past its choice round, spun with one tap.
        /// </summary>
        [Fact]
        public void FancyWheelsSpinPastTheChoiceRoundStopsOnTheServersSectorAndPaysItsTotalWin()
        {
            // A game restored past its choice round: eight wheel sectors (features 10-17) multiplying by 1-8; the spin stops on the fourth.
            var sectors = string.Join(",", Enumerable.Range(0, 8).Select(i => $"{{\"combinationId\":{i},\"features\":[{{\"id\":{10 + i}}}],\"rewards\":[{{\"type\":\"COINS_MULTIPLIER\",\"value\":{i + 1}}}]}}"));
            // Wheel items use ids 10 to 17 in group 2, so they never share an id with a pick of
            // the choice round.
            string Wheel(int selected) => string.Join(",", Enumerable.Range(0, 8).Select(i =>
                $"{{\"itemId\":{10 + i},\"info\":{{\"groupId\":2,\"feature\":{10 + i},\"selected\":{(i == selected).ToString().ToLowerInvariant()}}}}}"));
            // One wheel left (`picksLeft` 1, `numberOfWheels` 1). The spin's pick is stored at
            // item 9, which is not a sector id; its answer selects sector 3 (item 13, x4) with
            // `totalWin` 400.
            Start("FancyWheels", "{\"info\":{\"seed\":100,\"roundId\":1,\"picksLeft\":1,\"simpleValues\":{\"multiplierSum\":1,\"numberOfWheels\":1,\"baseMultiplier\":1}}," +
                "\"items\":[" + Wheel(-1) + "],\"combinations\":[" + sectors + "]}",
                (9, "{\"roundId\":1,\"gameOver\":true,\"info\":{\"totalWin\":400,\"picksLeft\":0,\"simpleValues\":{\"multiplierSum\":4}}," +
                    "\"selectedItems\":[" + Wheel(3) + "],\"combinations\":[" + sectors + "]}"));

            FeatureLogin.WaitUntil(() =>
            {
                // The spin button's tap sends the pick to `g-1/9`.
                _app.Host.Run(() => Lobby().BfSearch<ContainerNode>("main_mc")?.BfSearch<WidgetNode>("spinBtn_0")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/9").Count > 0;
            }, 10000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_backToGame")?.Tap());
                return _ended.Count == 1;
            }, 30000);
            var prize = (BonusGameWinDataDto)_rewards.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            // 400 matches both the answer's `totalWin` and sector x4 times 100.
            Assert.Equal(400d, prize.WinAmount);
        }

        /// <summary>
        /// A new wheel game: a choice round sets the base multiplier, then one wheel is spun.
        /// </summary>
        [Fact]
        public void FancyWheelsNewGameChoosesItsWheelsAndMultiplierAndSpinsThem()
        {
            // A new game: four choices (features 0-3, the fifth a mystery) of one wheel and a base multiplier of 2-6; the player takes the third (x4).
            var choices = string.Join(",", Enumerable.Range(0, 5).Select(i => $"{{\"combinationId\":{20 + i},\"features\":[{{\"id\":{i}}}],\"rewards\":[" +
                $"{{\"type\":\"VALUE_MODIFIER\",\"value\":1,\"info\":{{\"rewardType\":\"numberOfWheels\"}}}},{{\"type\":\"VALUE_MODIFIER\",\"value\":{i + 2},\"info\":{{\"rewardType\":\"baseMultiplier\"}}}}]}}"));
            // Choices 20 to 24 each set one wheel and a base multiplier of i + 2, so choice 2
            // gives x4. Combinations 0 to 7 are the sectors at x1 to x8.
            var sets = choices + "," + string.Join(",", Enumerable.Range(0, 8).Select(i => $"{{\"combinationId\":{i},\"features\":[{{\"id\":{10 + i}}}],\"rewards\":[{{\"type\":\"COINS_MULTIPLIER\",\"value\":{i + 1}}}]}}"));
            // Choice items 0 to 4 fall in groups 0, 0, 0, 0, 1 (i / 4), which sets the mystery
            // fifth choice apart; the sectors follow as items 10 to 17 in group 2.
            string Items(int choice, int sector) => string.Join(",", Enumerable.Range(0, 5).Select(i =>
                $"{{\"itemId\":{i},\"info\":{{\"groupId\":{i / 4},\"feature\":{i},\"selected\":{(i == choice).ToString().ToLowerInvariant()}}}}}").Concat(Enumerable.Range(0, 8).Select(i =>
                $"{{\"itemId\":{10 + i},\"info\":{{\"groupId\":2,\"feature\":{10 + i},\"selected\":{(i == sector).ToString().ToLowerInvariant()}}}}}")));
            // The answer for choice 2 keeps the game going with one spin left and base multiplier
            // 4. The spin's answer stops on sector 2 (x3) with `totalWin` 1200, which is 3 × 4 ×
            // 100.
            Start("FancyWheels", "{\"info\":{\"seed\":100,\"roundId\":0,\"picksLeft\":0,\"simpleValues\":{}},\"items\":[" + Items(-1, -1) + "],\"combinations\":[" + sets + "]}",
                (2, "{\"roundId\":0,\"gameOver\":false,\"info\":{\"picksLeft\":1,\"simpleValues\":{\"baseMultiplier\":4}},\"selectedItems\":[" + Items(2, -1) + "],\"combinations\":[" + sets + "]}"),
                (9, "{\"roundId\":1,\"gameOver\":true,\"info\":{\"totalWin\":1200,\"picksLeft\":0,\"simpleValues\":{\"multiplierSum\":3}},\"selectedItems\":[" + Items(-1, 2) + "],\"combinations\":[" + sets + "]}"));

            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_start")?.Tap());
                _app.Host.Run(() => Lobby().BfSearch<ContainerNode>("main_mc")?.BfSearch<WidgetNode>("item_2")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/2").Count > 0;
            }, 15000);
            // After the choice, the screen shows the base multiplier "x4" and the one remaining
            // wheel.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("total_multiplier")) == "x4" && _app.Host.Run(() => TextOf("wheelRemaining")) == "1", 15000);
            // The spin is sent as pick 9.
            TapItem("main_mc", "spinBtn_0", 9);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_backToGame")?.Tap());
                return _ended.Count == 1;
            }, 30000);
            var prize = (BonusGameWinDataDto)_rewards.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            // The prize equals the final answer's `totalWin`.
            Assert.Equal(1200d, prize.WinAmount);
        }

        /// <summary>
        /// A wheel game the player leaves idle, so the game spins its wheels on its own.
        /// </summary>
        [Fact]
        public void FancyWheelsLeftIdleSpinsByItselfAndThenSpinsEveryWheelLeft()
        {
            // A game restored on its first of two wheels; the player never taps the spin button.
            var sectors = string.Join(",", Enumerable.Range(0, 8).Select(i => $"{{\"combinationId\":{i},\"features\":[{{\"id\":{10 + i}}}],\"rewards\":[{{\"type\":\"COINS_MULTIPLIER\",\"value\":{i + 1}}}]}}"));
            string Wheel(int selected) => string.Join(",", Enumerable.Range(0, 8).Select(i =>
                $"{{\"itemId\":{10 + i},\"info\":{{\"groupId\":2,\"feature\":{10 + i},\"selected\":{(i == selected).ToString().ToLowerInvariant()}}}}}"));
            // Two wheels left. The idle spins' answers are stored at 99 and then 999, and the
            // button's path 9 is left unanswered.
            Start("FancyWheels", "{\"info\":{\"seed\":100,\"roundId\":1,\"picksLeft\":2,\"simpleValues\":{\"multiplierSum\":0,\"numberOfWheels\":2,\"baseMultiplier\":1}}," +
                "\"items\":[" + Wheel(-1) + "],\"combinations\":[" + sectors + "]}",
                (99, "{\"roundId\":1,\"gameOver\":false,\"info\":{\"picksLeft\":1,\"simpleValues\":{\"multiplierSum\":2}},\"selectedItems\":[" + Wheel(1) + "],\"combinations\":[" + sectors + "]}"),
                (999, "{\"roundId\":2,\"gameOver\":true,\"info\":{\"totalWin\":500,\"picksLeft\":0,\"simpleValues\":{\"multiplierSum\":5}},\"selectedItems\":[" + Wheel(2) + "],\"combinations\":[" + sectors + "]}"));

            // No tap is made; up to 45 s are allowed for the game to send both spins by itself.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("bonusgame/game/g-1/999").Count > 0, 45000);
            // The first wheel was spun once and no button spin (pick 9) was ever sent.
            Assert.Single(_server.RequestsTo("bonusgame/game/g-1/99"));
            Assert.Empty(_server.RequestsTo("bonusgame/game/g-1/9"));
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_backToGame")?.Tap());
                return _ended.Count == 1;
            }, 30000);
            var prize = (BonusGameWinDataDto)_rewards.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            // 500 is the answer's `totalWin`, equal to the sectors x2 + x3 = 5 times 100.
            Assert.Equal(500d, prize.WinAmount);
        }

        /// <summary>
        /// A match-three pick game that also adds and removes a jackpot panel.
        /// </summary>
        [Fact]
        public void SmokinRapidPicksShowItsJackpotPanelWhileTheGameRunsAndPayTheJackpotMatched()
        {
            // The themed match-three: its extra jackpot panel is added at the start and removed after the last pick,
            // whose third jackpot 1 completes (300).
            var panel = new List<(string Name, object Data)>();
            var bus = _session.Resolve<IEventBusService>();
            // Records both panel events in order; the lock is needed because the test thread reads
            // the list.
            foreach (var name in new[] { "PersonalJackpots.AddAdditionalPanelInfo", "PersonalJackpots.RemoveAdditionalPanelInfo" })
                _subscriptions.Add(bus.Subscribe<object>("BRITEVEX.BonusGame", name, d => { lock (panel) panel.Add((name, d)); }));
            // Non-final picks answer with empty info and no combinations. The last pick ends the
            // game with jackpot values `jp1` 300 and `jp2` 1500, completing combination 1 only.
            string Pick(int item, bool over) => "{\"gameOver\":" + over.ToString().ToLowerInvariant() +
                ",\"info\":" + (over ? "{\"jp1\":300,\"jp2\":1500}" : "{}") +
                ",\"selectedItems\":[{\"itemId\":" + item + ",\"info\":{\"feature\":1,\"selected\":true}}],\"combinations\":[" +
                (over ? "{\"combinationId\":1,\"complete\":true,\"features\":[]},{\"combinationId\":2,\"complete\":false,\"features\":[]}" : "") + "]}";
            // Twenty unselected items, matching the 20 `game/item_n` ids in its scene file.
            var items = string.Join(",", Enumerable.Range(0, 20).Select(i => $"{{\"itemId\":{i},\"info\":{{\"selected\":false}}}}"));
            Start("SmokinRapid", "{\"info\":{},\"items\":[" + items + "],\"combinations\":[]}",
                (2, Pick(2, false)), (5, Pick(5, false)), (9, Pick(9, true)));

            TapItem("game", "item_2", 2);
            // By the first pick the panel had been added exactly once, carrying the very instance
            // of the game's jackpot panel constant.
            lock (panel) Assert.Same(BRITEVEX.MatchThreeRapidChili.BonusGameContainer.SmokinRapidConstants.JackpotPanelInfo, panel.Single().Data);
            TapItem("game", "item_5", 5);
            TapItem("game", "item_9", 9);
            FeatureLogin.WaitUntil(() =>
            {
                // This game ends through its own `btn_backToGameRc_1` button.
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_backToGameRc_1")?.Tap());
                return _ended.Count == 1;
            }, 30000);
            var prize = (BonusGameWinDataDto)_rewards.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            // 300 is `jp1`, the value for the completed combination 1.
            Assert.Equal(300d, prize.WinAmount);
            // The remove event carries a string array naming the panel to dispose.
            lock (panel) Assert.Equal(new[] { "DisposeSmokinRapidJackpotPanel" }, (string[])panel.Single(p => p.Name == "PersonalJackpots.RemoveAdditionalPanelInfo").Data);
        }

        /// <summary>A wheel's sectors as the service's combinations: sector i pays prize(i).</summary>
        private static string Sectors(int count, Func<int, int> prize) => string.Join(",", Enumerable.Range(0, count).Select(i =>
            $"{{\"combinationId\":{i},\"features\":[],\"info\":{{}},\"rewards\":[{{\"type\":\"COINS\",\"info\":{{\"amount\":{prize(i)}}}}}]}}"));

        /// <summary>
        /// The shared minimal answer: game over, nothing selected, no combinations.
        /// </summary>
        private const string GameOver = "{\"gameOver\":true,\"selectedItems\":[],\"combinations\":[]}";

        /// <summary>
        /// Stores the service's one open game of the type (g-1) and its preview, answers the picks (item id, answer),
        /// and starts the type's bonus game as a machine's feature does.
        /// </summary>
        private void Start(string type, string preview, params (int Item, string Answer)[] picks) => Start(type, "{}", preview, picks);

        /// <summary>As above, the service's open game carrying the game's own info (what the machine tells the game).</summary>
        private void Start(string type, string gameInfo, string preview, params (int Item, string Answer)[] picks)
        {
            // The game list for the type holds exactly one open game, `g-1`, whose info is
            // `gameInfo`.
            _server.Store("bonusgame/games/" + type, "{\"games\":[{\"gameId\":\"g-1\",\"type\":\"" + type + "\",\"info\":" + gameInfo + "}]}");
            _server.Store("bonusgame/game/g-1", preview);
            // Each pick's answer is stored at its item id; a request for an item with no stored
            // answer gets nothing from this test.
            foreach (var pick in picks)
                _server.Store("bonusgame/game/g-1/" + pick.Item, pick.Answer);
            var bus = _session.Resolve<IEventBusService>();
            // Published on the host thread after every answer is stored, so they are all present
            // before the game makes its first request. The empty string and 0 are the
            // `BonusGameData` values every test passes.
            _app.Host.Run(() => bus.Publish("BRITEVEX.BonusGame", "StartBonusGame", new BonusGameData(string.Empty, 0, type, BonusLaunchModes.Mfe)));
        }

        /// <summary>Taps the named button once it is shown and can be tapped.</summary>
        private void Tap(string id) => FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
        {
            // Runs on the host thread, as every scene access here does.
            var button = Lobby().BfSearch<WidgetNode>(id);
            // Returning false lets `WaitUntil` retry until the button exists and is enabled.
            if (button == null || button.Disabled)
                return false;
            // Tapped exactly once, on the first poll that finds it ready.
            button.Tap();
            return true;
        }), 10000);

        /// <summary>Taps the named item below the parent (as a player does while the game is not yet listening) until the game sends the pick.</summary>
        private void TapItem(string parent, string id, int pickedItem) => FeatureLogin.WaitUntil(() =>
        {
            // The item may be tapped several times before the game is listening; the loop stops
            // once the server has logged a request for `pickedItem`.
            _app.Host.Run(() => Lobby().BfSearch<ContainerNode>(parent)?.BfSearch<WidgetNode>(id)?.Tap());
            return _server.RequestsTo("bonusgame/game/g-1/" + pickedItem).Count > 0;
        }, 10000);

        /// <summary>
        /// Callers wrap it in `_app.Host.Run`, since it reads the scene.
        /// </summary>
        private string TextOf(string id)
        {
            var node = Lobby().BfSearch<AbstractNode>(id);
            // Returns the node's own text if it is a `BitmapTextNode`, otherwise the first such
            // node inside it; null when the id or any text node is missing.
            return node == null ? null : (node as BitmapTextNode ?? node.FindByType<BitmapTextNode>().FirstOrDefault())?.Text;
        }

        /// <summary>
        /// Resolved on every call, so it always returns the view the app is showing now.
        /// </summary>
        private ContainerNode Lobby() => _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View;

        /// <summary>The video the game asks the video player to play, as the player reads it.</summary>
        private sealed class VideoAsked : IFastDeserializable
        {
            public string AssetKey;

            /// <summary>
            /// Reads `AssetKey` from the request data; the cast throws if the value is not a
            /// string.
            /// </summary>
            public void Deserialize(IDictionary<string, object> data) => AssetKey = (string)data["AssetKey"];
        }

        /// <summary>
        /// Tears down in reverse of the constructor: recorders first, then the session on the host
        /// thread, the app, the server and the environment variables.
        /// </summary>
        public void Dispose()
        {
            _subscriptions.ForEach(s => s.Dispose());
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // An `IOException` while deleting the temporary folder, for example a file still held
            // open, is ignored so cleanup does not fail the test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
