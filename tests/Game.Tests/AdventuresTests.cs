using System;
using Autofac;
using BRITEVEX.AdventuresJackpot.PrizePools;
using BRITEVEX.Segmentation.API;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 025's adventures jackpot in the started program, for a player whose features have it: its starter's root controller
    /// reads the "QUEST_JP" jackpot's prize pools from the server into the prize pool repository, which gives the pools
    /// of the jackpot instance that is made active, and marks its unfinished wheels for restoring.
    /// </summary>
    [Collection("App")]
    public sealed class AdventuresTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public AdventuresTests()
        {
            _server.Store("communal_jackpot/QUEST_JP/info", "{\"jackpots\":[{\"jackpotInstanceId\":\"j-1\",\"maxAvailableJackpotIndex\":2," +
                "\"activeGames\":[\"g-1\"],\"prizePools\":[{\"jackpotIndex\":0,\"amount\":100},{\"jackpotIndex\":1,\"amount\":500}," +
                "{\"jackpotIndex\":2,\"amount\":9000}]}]}");
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.AdventuresJackpot).GetAwaiter().GetResult();
        }

        [Fact]
        public void TheJackpotsPrizePoolsAreReadFromTheServerAtTheStart()
        {
            var repository = _session.Resolve<IPrizePoolRepository>();
            // The instance is made active as the jackpot's panel and wheel make it; its pools come when the server answers.
            _app.Host.Run(() => repository.ActivateJackpotInstance("j-1"));

            FeatureLogin.WaitUntil(() => repository.JackpotModel.JackpotInstanceId == "j-1");
            Assert.Single(_server.RequestsTo("communal_jackpot/QUEST_JP/info"));
            Assert.Equal(9000d, repository.JackpotModel.PrizePools[2].Amount);
            Assert.True(repository.IsRestoringNeeded);
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
        }
    }
}
