using System;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.HeroGameCore.Api.Model;
using BRITEVEX.HeroGameCore.Api.Parameters;
using BRITEVEX.Segmentation.API;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 048 in the started program: the elevator mini-game registers its hero games with the hero games hub when the
    /// signed-in session starts, so the hub serves its hero without any other registration.
    /// </summary>
    [Collection("App")]
    public sealed class ElevatorMiniGameTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public ElevatorMiniGameTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        [Fact]
        public async Task The_elevator_hero_game_is_registered_at_the_start()
        {
            _server.Store("user", "{\"heroes\":[{\"id\":10,\"albumId\":3,\"level\":1,\"cooldown\":0,\"actualityState\":\"ACTIVE\",\"power\":{\"configuration\":{\"gameType\":\"Hero10\"}}}]}");
            _session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.SlotoShowMiniGame);

            var heroes = (HeroGameInfo[])await _session.Resolve<GenericCommandProxy>()
                .Execute("BRITEVEX.HeroGameCore", "HeroGameGetAvailableHeroes", new GetAvailableHeroGamesParameters(false));

            Assert.Equal(10, Assert.Single(heroes).Id);
        }

        public void Dispose()
        {
            _session?.Dispose();
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
