using System;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.Commands;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 094's hero puzzle card game in the started program: the ids of a game type's unfinished games, asked on
    /// "BRITEVEX.PuzzleCardGame"/"GetPuzzleCardGameIdsToRestore", come from the bonus game server.
    /// </summary>
    [Collection("App")]
    public sealed class PuzzleCardGameTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public PuzzleCardGameTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        [Fact]
        public async Task The_unfinished_games_of_a_type_are_given_to_restore()
        {
            _server.Store("bonusgame/games/ShinyTvHero", "{\"games\":[{\"gameId\":\"g-7\"},{\"gameId\":\"g-9\"}]}");

            using (var session = await FeatureLogin.LogIn(_app, _server))
            {
                var ids = await session.Resolve<GenericCommandProxy>()
                    .Execute<string[], string>("BRITEVEX.PuzzleCardGame", "GetPuzzleCardGameIdsToRestore", "ShinyTvHero");

                Assert.Equal(new[] { "g-7", "g-9" }, ids);
            }
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
