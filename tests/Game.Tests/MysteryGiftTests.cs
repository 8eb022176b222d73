/*
 * Exercises the mystery bonus service resolved from a logged-in session against the local server
 * `_server`. Each test stores canned JSON bodies at the service's paths and calls the service. It
 * then checks both the parsed results and the requests the server recorded. Missing bodies and
 * literal null bodies are expected to come back as empty or default results rather than as
 * exceptions.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.MysteryGift.API.Service;
using DynamicConfig;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/MysteryGift in the signed-in program: the mystery bonus service (the server stand-in, at its stage data path)
    /// lists the player's bonuses, plays the one chosen and gives its settings; a failed call reads as no bonus.
    /// </summary>
    [Collection("App")]
    public sealed class MysteryGiftTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public MysteryGiftTests()
        {
            // The server address goes in through this variable before TestApp.Start. Dispose
            // clears it so later tests in the App collection do not inherit it.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Blocks on the async login because a constructor cannot await. Every test then
            // resolves its services from this session scope.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        [Fact]
        public async Task ListsPlaysAndReadsTheSettingsOfTheMysteryBonuses()
        {
            // The tokens t1 and t2 are checked in this order below. The play body holds one option
            // of base amount 500 with multiplier 2 and one joker option with base amount 0.
            _server.Store("mystery_bonus/getAvailableBonuses", "[{\"token\":\"t1\"},{\"token\":\"t2\"}]");
            _server.Store("mystery_bonus/play", "{\"bonusId\":\"b7\",\"winType\":\"JOKER\",\"options\":[" +
                "{\"baseAmount\":500,\"index\":0,\"joker\":false,\"multiplier\":2},{\"baseAmount\":0,\"index\":1,\"joker\":true,\"multiplier\":1}]}");
            _server.Store("mystery_bonus/settings", "{\"maxWinAmount\":1000000}");
            var service = _session.Resolve<IMysteryGiftBonusService>();

            var bonuses = await service.GetAvailableBonuses();
            // Passing 1 has to reach the server as chosenIndex=1 in the body of a single POST, as
            // the asserts on the recorded request show.
            var played = await service.PlayMysteryBonus(1);
            var settings = await service.GetMysteryBonusSettings();

            Assert.Equal(new[] { "t1", "t2" }, bonuses.Select(b => b.Token));
            Assert.Contains("chosenIndex=1", _server.RequestsTo("mystery_bonus/play").Single().Body);
            Assert.Equal("POST", _server.RequestsTo("mystery_bonus/play").Single().Method);
            Assert.Equal("b7", played.BonusId);
            Assert.Equal("JOKER", played.WinType);
            // BaseAmount reads back as double, hence 500.0 and 0.0, while Multiplier is compared
            // as a float.
            Assert.Equal(new[] { 500.0, 0.0 }, played.Options.Select(o => o.BaseAmount));
            Assert.True(played.Options[1].Joker);
            Assert.Equal(2f, played.Options[0].Multiplier);
            Assert.Equal(1000000, settings.MaxWinAmount);
        }

        [Fact]
        public async Task AFailedCallReadsAsNoBonusAndAPlayWithoutOptions()
        {
            // Nothing stored: the stand-in answers 404, which the conveyor does not retry.
            var service = _session.Resolve<IMysteryGiftBonusService>();

            // Assert.Empty fails on null, so an unanswered list call must give an empty, non-null
            // collection. The play call must likewise give a null BonusId with an empty, non-null
            // Options.
            Assert.Empty(await service.GetAvailableBonuses());
            var played = await service.PlayMysteryBonus(0);

            Assert.Null(played.BonusId);
            Assert.Empty(played.Options);
        }

        [Fact]
        public async Task ANullBodyReadsAsAPlayWithoutOptionsAndNoMaxWin()
        {
            // Unlike a 404, the literal JSON null is a body that parses. The service must still
            // give default objects: empty Options and a MaxWinAmount of 0.
            _server.Store("mystery_bonus/play", "null");
            _server.Store("mystery_bonus/settings", "null");
            var service = _session.Resolve<IMysteryGiftBonusService>();

            Assert.Empty((await service.PlayMysteryBonus(0)).Options);
            Assert.Equal(0, (await service.GetMysteryBonusSettings()).MaxWinAmount);
        }

        public void Dispose()
        {
            // The session scope is disposed inside _app.Host.Run, like every other app-side call
            // here. This happens before the app and the server it was built on are disposed.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
