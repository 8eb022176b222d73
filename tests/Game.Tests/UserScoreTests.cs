using System;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.EventBusExtensions.Commands;
using DynamicConfig;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's user score in the started program: the "UserScoreService"/UpdateBalance command (as the piggy bank sends
    /// it) reads the coin balance from the user score service and pushes it into the signed-in session's balance; with
    /// an actualizable balance, a refresh keeps the part of the balance not yet shown.
    /// </summary>
    [Collection("App")]
    public sealed class UserScoreTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public UserScoreTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        [Fact]
        public async Task UpdateBalanceReadsTheCoinsAndPushesThemIntoTheSession()
        {
            _session = await FeatureLogin.LogIn(_app, _server);
            _server.Store("user_score/coins", "125000.5");

            var reply = await _session.Resolve<GenericCommandProxy>().Execute("UserScoreService", "UpdateBalance", null);

            Assert.Equal(125000.5, (double)reply);
            Assert.Equal(125000.5, _session.Resolve<IBalanceProvider>().Balance.RealBalance);
            var request = Assert.Single(_server.RequestsTo("user_score/coins"));
            Assert.Equal("POST", request.Method);
            Assert.Contains("user_id=7", request.Body);
        }

        [Fact]
        public async Task ARefreshOfAnActualizableBalanceKeepsWhatIsNotShownYet()
        {
            _app.Resolve<DynamicConfigStore>().Set("balance:is_actualizable", true);
            _session = await FeatureLogin.LogIn(_app, _server);
            var balance = _session.Resolve<IBalance>();
            var shown = 0.0;
            balance.Changed += (before, after) => shown = after;
            balance.SetRealBalanceSilent(1000, 300);
            _server.Store("user_score/coins", "1500");

            await _session.Resolve<GenericCommandProxy>().Execute("UserScoreService", "UpdateBalance", null);
            Assert.Equal(1200, shown);

            _session.Resolve<IBalanceUpdater>().DecreaseDelta(300);
            Assert.Equal(1500, shown);
        }

        public void Dispose()
        {
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
