using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.HeroesMiniGames.Model;
using BRITEVEX.HeroesMiniGames.Service;
using BRITEVEX.Segmentation.API;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's HeroesMiniGames in the signed-in program of a player with the standalone hero mini-games: a lion game the
    /// server holds is restored with its hero, then played through the mini-game server by type and guid: its wedges and
    /// timer previewed, the wedge reached sent, its coins and gems given back.
    /// </summary>
    [Collection("App")]
    public sealed class HeroesMiniGamesTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public HeroesMiniGamesTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.HeroesStandaloneMiniGamesFeatureAvailable).GetAwaiter().GetResult();
        }

        [Fact]
        public async Task ARestoredLionGameIsPlayedToItsReward()
        {
            _server.Store("client/game/lion_mini_game", "{\"games\":[{\"gameId\":\"g1\",\"type\":\"lion_mini_game\",\"info\":{\"HeroId\":3,\"HeroLevel\":2}}]}");
            _server.Store("client/game/lion_mini_game/g1", "{\"gameId\":\"g1\",\"info\":{\"level\":2,\"duration\":15500},\"wedges\":[{\"wedgeId\":0},{\"wedgeId\":10},{\"wedgeId\":25}]}");
            _server.Store("client/game/lion_mini_game/g1/10", "{\"wedgeId\":10,\"info\":{\"coinsAmount\":500,\"coinsMultiplier\":2}," +
                "\"rewards\":[{\"info\":{\"skuId\":0,\"skuValue\":1000}},{\"info\":{\"skuId\":37,\"skuValue\":4}}]}");
            var received = new List<MiniGameClientInfo>();
            var games = _session.Resolve<IHeroesMiniGameService>();
            games.MiniGameReceived += received.Add;

            await games.TryRestore(CancellationToken.None);
            var game = received.Single();
            Assert.Equal(("g1", "lion_mini_game", 3, 2), (game.GameId, game.GameType, game.HeroInfo.HeroId, game.HeroInfo.HeroLevel));

            var lion = _session.Resolve<IHeroesClickForRewardMiniGameService>();
            var preview = await lion.StartClickForRewardMiniGameRequest(gameType: game.GameType, gameId: game.GameId);
            Assert.Equal((2, 15500L), (preview.HeroLevel, preview.TimerTime));
            Assert.Equal(new[] { 0, 10, 25 }, preview.WedgeRanges);
            var reward = await lion.ClickForRewardMiniGameActionRequest(wedge: 10, gameType: game.GameType, gameId: game.GameId);
            Assert.Equal((500L, 1000L, 4L, 2.0), (reward.CoinsCount, reward.TotalCoinsCount, reward.GemsCount, reward.CoinsMultiplier));
            Assert.Equal("POST", _server.RequestsTo("client/game/lion_mini_game/g1/10").Single().Method);
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
