using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.HeroesMiniGames.Model;
using BRITEVEX.HeroesMiniGames.Service;
using BRITEVEX.HeroesMiniGames.UI;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.UI.EventFilter;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's HeroesMiniGames in the signed-in program of a player with the standalone hero mini-games: a lion game the
    /// server holds is restored with its hero, then played through the mini-game server by type and guid: its wedges and
    /// timer previewed, the wedge reached sent, its coins and gems given back; a wolf game the server pushes is shown
    /// by the feature's root controller with its three baskets, and the basket the player picks opens with the pack the
    /// server's play gave; a lion game the server pushes is played by taps to the wedge they reach, its coins collected.
    /// </summary>
    [Collection("App")]
    public sealed class HeroesMiniGamesTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own unique content folder,
        /// and Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "heroes-mini-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Started before the constructor body, so its BaseUrl is available to the settings set
        /// there.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// The signed-in session's scope; it is disposed on the host thread in Dispose before the
        /// app itself.
        /// </summary>
        private readonly ILifetimeScope _session;

        public HeroesMiniGamesTests()
        {
            // Both settings are set before TestApp.Start and cleared again in Dispose, so a later
            // test starts without them.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // A constructor cannot await, so the login task is blocked on here; the player gets
            // both the standalone and the regular hero mini-game features.
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.HeroesStandaloneMiniGamesFeatureAvailable,
                GameFeatureString.HeroesMiniGamesFeatureAvailable).GetAwaiter().GetResult();
        }

        [Fact]
        public async Task ARestoredLionGameIsPlayedToItsReward()
        {
            // The restore list: one lion game whose HeroId 3 and HeroLevel 2 must come back as the
            // received game's HeroInfo.
            _server.Store("client/game/lion_mini_game", "{\"games\":[{\"gameId\":\"g1\",\"type\":\"lion_mini_game\",\"info\":{\"HeroId\":3,\"HeroLevel\":2}}]}");
            // The preview: level 2 and duration 15500 become HeroLevel 2 and TimerTime 15500, and
            // wedges 0, 10 and 25 become WedgeRanges.
            _server.Store("client/game/lion_mini_game/g1", "{\"gameId\":\"g1\",\"info\":{\"level\":2,\"duration\":15500},\"wedges\":[{\"wedgeId\":0},{\"wedgeId\":10},{\"wedgeId\":25}]}");
            // The play of wedge 10, addressed by appending the wedge to the game's path.
            // coinsAmount 500 becomes CoinsCount; sku 0 worth 1000 becomes TotalCoinsCount; sku 37
            // worth 4 becomes GemsCount; multiplier 2 becomes 2.0.
            _server.Store("client/game/lion_mini_game/g1/10", "{\"wedgeId\":10,\"info\":{\"coinsAmount\":500,\"coinsMultiplier\":2}," +
                "\"rewards\":[{\"info\":{\"skuId\":0,\"skuValue\":1000}},{\"info\":{\"skuId\":37,\"skuValue\":4}}]}");
            var received = new List<MiniGameClientInfo>();
            var games = _session.Resolve<IHeroesMiniGameService>();
            // Subscribed before TryRestore so the restored game is not missed; Single below also
            // fails if it is raised twice.
            games.MiniGameReceived += received.Add;

            await games.TryRestore(CancellationToken.None);
            var game = received.Single();
            Assert.Equal(("g1", "lion_mini_game", 3, 2), (game.GameId, game.GameType, game.HeroInfo.HeroId, game.HeroInfo.HeroLevel));

            var lion = _session.Resolve<IHeroesClickForRewardMiniGameService>();
            var preview = await lion.StartClickForRewardMiniGameRequest(gameType: game.GameType, gameId: game.GameId);
            Assert.Equal((2, 15500L), (preview.HeroLevel, preview.TimerTime));
            Assert.Equal(new[] { 0, 10, 25 }, preview.WedgeRanges);
            // Playing wedge 10 is what makes the request go to the g1/10 path stored above.
            var reward = await lion.ClickForRewardMiniGameActionRequest(wedge: 10, gameType: game.GameType, gameId: game.GameId);
            Assert.Equal((500L, 1000L, 4L, 2.0), (reward.CoinsCount, reward.TotalCoinsCount, reward.GemsCount, reward.CoinsMultiplier));
            // Single proves the play was sent exactly once, and as a POST.
            Assert.Equal("POST", _server.RequestsTo("client/game/lion_mini_game/g1/10").Single().Method);
        }

        [Fact]
        public void APushedWolfGameShowsItsBasketsAndThePickedOneOpensWithThePackTheServerGave()
        {
            // The preview (GET) of the game's three baskets, each a card pack; the pick (POST, same path) wins wedge 2.
            _server.Enqueue("client/game/wolf_mini_game/w1", 200, "{\"gameId\":\"w1\",\"info\":{\"level\":1},\"wedges\":[" +
                string.Join(",", new[] { 1, 2, 3 }.Select(w => $"{{\"wedgeId\":{w},\"rewards\":[{{\"info\":{{\"skuValue\":{100 + w}}}}}]}}")) + "]}");
            // Same path as the enqueued preview; the pick's POST gets this answer, wedge 2 with
            // pack 102.
            _server.Store("client/game/wolf_mini_game/w1", "{\"wedgeId\":2,\"rewards\":[{\"info\":{\"skuValue\":102}}]}");
            var bus = _session.Resolve<IEventBusService>();
            // The cards feature (not in the tree) answers for the packs: pack 10N holds one gold card of N stars.
            using var cards = bus.SubscribeRequest<PacksAsked, PacksInfo>("BRITEVEX.Shared.Collectibles", "GetPackagesInfo",
                (asked, cts) => Task.FromResult(new PacksInfo { Ids = asked.Ids }));

            // The game arrives only through the pushed message, with empty info, so the feature
            // has to fetch the preview itself.
            _server.Push("messaging", "{\"id\":\"m1\",\"type\":\"minigame.gameCreatedForUser\",\"payload\":{\"gameId\":\"w1\",\"type\":\"wolf_mini_game\",\"info\":{}}}");
            HeroesOneOfThreeMiniGameView view = null;
            // The search runs on the host thread; the lambda keeps the found view for the rest of
            // the test.
            FeatureLogin.WaitUntil(() => (view = _app.Host.Run(() =>
                FeatureLogin.Find<HeroesOneOfThreeMiniGameView>(_app.Resolve<IObservableViewContext>().ViewContext.View))) != null);
            // The baskets take taps once the intro (its scene's animation ends with "CloseIntro") and the shuffle have played.
            FeatureLogin.WaitUntil(() =>
            {
                // Each pass raises the intro's end and taps the first basket again, because taps
                // before the intro and shuffle finish do not start a pick.
                _app.Host.Run(() => SceneEvents.Raise(FeatureLogin.Find<ControlNode>(view, "wolfMiniGame"), "CloseIntro"));
                _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(view, "item_0").Tap());
                _app.Host.Idle(200);
                // The loop ends once the pick has reached the server as a POST.
                return _server.RequestsTo("client/game/wolf_mini_game/w1").Any(r => r.Method == "POST");
            });

            // The exact sequence shows one preview and one pick, with no repeated request from the
            // repeated taps.
            Assert.Equal(new[] { "GET", "POST" }, _server.RequestsTo("client/game/wolf_mini_game/w1").Select(r => r.Method));
            // The picked basket opens with the answer's pack (2 stars), the two others with the preview's other packs.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<SlotoCardView>(view._cardPlaceholder_2)) != null);
            // Tapped item_0 shows the answer's pack 102, and PacksInfo turns 102 into 2 stars. The
            // other placeholders take the preview's remaining packs, 101 and 103, so they show one
            // and three stars.
            Assert.Equal(new[] { "showGold showStarsTwo", "showGold showStarsOne", "showGold showStarsThree" }, _app.Host.Run(() =>
                new[] { view._cardPlaceholder_0, view._cardPlaceholder_1, view._cardPlaceholder_2 }.Select(p => FeatureLogin.Find<SlotoCardView>(p))
                    .Select(c => c._cardType.StateMachine.ActiveState.Id + " " + c._stars.StateMachine.ActiveState.Id).ToArray()));
            // Closing must remove the view from the screen, which the wait below checks.
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(view, "CloseBtn").Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
                FeatureLogin.Find<HeroesOneOfThreeMiniGameView>(_app.Resolve<IObservableViewContext>().ViewContext.View)) == null);
        }

        [Fact]
        public void APushedLionGameIsPlayedByTapsToTheWedgeReachedAndItsCoinsCollected()
        {
            // The preview: a two-second round whose wedges are reached at 0, 3 and 50 hits; the play of wedge 3 wins 700 coins.
            _server.Store("client/game/lion_mini_game/l1", "{\"gameId\":\"l1\",\"info\":{\"level\":1,\"duration\":2000},\"wedges\":[{\"wedgeId\":0},{\"wedgeId\":3},{\"wedgeId\":50}]}");
            // Three hits reach wedge 3 but not 50, so only this play path is requested; its
            // coinsAmount 700 is the win shown.
            _server.Store("client/game/lion_mini_game/l1/3", "{\"wedgeId\":3,\"info\":{\"coinsAmount\":700},\"rewards\":[{\"info\":{\"skuId\":0,\"skuValue\":700}}]}");
            var balance = _session.Resolve<IBalance>();
            // Read on the host thread before the game, so the final check measures only this
            // game's coins.
            var before = _app.Host.Run(() => balance.RealBalance);

            _server.Push("messaging", "{\"id\":\"m2\",\"type\":\"minigame.gameCreatedForUser\",\"payload\":{\"gameId\":\"l1\",\"type\":\"lion_mini_game\",\"info\":{\"HeroId\":1,\"HeroLevel\":1}}}");
            HeroesClickForRewardMiniGameView view = null;
            FeatureLogin.WaitUntil(() => (view = _app.Host.Run(() =>
                FeatureLogin.Find<HeroesClickForRewardMiniGameView>(_app.Resolve<IObservableViewContext>().ViewContext.View))) != null);
            // The 2000 ms preview shows as 00:02 once loaded; the null check covers polls made
            // before the text node exists.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => view._timerTxt?.TextRenderer.Text == "00:02"));
            // Play, then the intro's end (its scene's "TransitionEnd") starts the round's timer; three hits reach wedge 3.
            _app.Host.Run(() =>
            {
                // Play, the intro's end and all three hits run in one host call, well inside the
                // two-second round.
                view._playBtn.Tap();
                SceneEvents.Raise(view._transitionEnd, "TransitionEnd");
                for (var i = 0; i < 3; i++)
                    view._hitBtn.Tap();
            });

            // The shown win comes from the play's coinsAmount, so the play has already been
            // answered.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => view._winCoins.Text == "700"));
            Assert.Equal("POST", _server.RequestsTo("client/game/lion_mini_game/l1/3").Single().Method);
            _app.Host.Run(() => view._collectBtn.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
                FeatureLogin.Find<HeroesClickForRewardMiniGameView>(_app.Resolve<IObservableViewContext>().ViewContext.View)) == null);
            // Collecting adds exactly the play's 700 coins to the real balance.
            Assert.Equal(before + 700, _app.Host.Run(() => balance.RealBalance));
        }

        [Fact]
        public void APushedLionGameWhosePreviewTheServerFailsShowsTheMaintenancePopupInsteadOfTheGame()
        {
            // Only the preview fails, with status 500 and no body; nothing else is stored for this
            // game.
            _server.Enqueue("client/game/lion_mini_game/l2", 500);

            _server.Push("messaging", "{\"id\":\"m3\",\"type\":\"minigame.gameCreatedForUser\",\"payload\":{\"gameId\":\"l2\",\"type\":\"lion_mini_game\",\"info\":{\"HeroId\":1,\"HeroLevel\":1}}}");

            UnderMaintenancePopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<UnderMaintenancePopup>(Screen))) != null);
            // The popup's second line carries the retry text.
            Assert.Equal("Please try again later.", _app.Host.Run(() => popup.Line2.Text));
            // The failed preview means the lion view is never added alongside the popup.
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<HeroesClickForRewardMiniGameView>(Screen)));
            // Tapping OK must close the popup, which the wait below checks.
            _app.Host.Run(() => popup.ButtonOk.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<UnderMaintenancePopup>(Screen)) == null);
        }

        /// <summary>
        /// Resolved again on each use, so it always reads the current root view.
        /// </summary>
        private ContainerNode Screen => _app.Resolve<IObservableViewContext>().ViewContext.View;

        private sealed class PacksAsked : IFastDeserializable
        {
            public string[] Ids;

            /// <summary>
            /// Reads each entry's PackageId from the request's Packages list; the casts throw if
            /// the request has a different shape.
            /// </summary>
            public void Deserialize(IDictionary<string, object> data) =>
                Ids = ((IEnumerable<IDictionary<string, object>>)data["Packages"]).Select(p => (string)p["PackageId"]).ToArray();
        }

        private sealed class PacksInfo : IFastSerializable
        {
            public string[] Ids;

            public IDictionary<string, object> Serialize() => new Dictionary<string, object>
            {
                ["SlotoCardsInfo"] = Ids.Select(id => (IDictionary<string, object>)new Dictionary<string, object>
                {
                    // Rareness is the id minus 100, so pack 102 holds one Gold card of 2 stars; a
                    // non-numeric id makes int.Parse throw.
                    ["PackageId"] = id, ["Rareness"] = int.Parse(id) - 100, ["Count"] = 1, ["CardTypes"] = new IDictionary<string, object>[]
                        { new Dictionary<string, object> { ["Type"] = "Gold", ["Rareness"] = int.Parse(id) - 100 } }
                }).ToArray()
            };
        }

        public void Dispose()
        {
            // The session scope is disposed on the host thread, and before the app that owns it.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            // Deleting the temp folder is best effort: IOException, including a folder that is
            // already gone, is ignored.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
