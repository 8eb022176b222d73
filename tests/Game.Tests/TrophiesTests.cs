using System;
using System.Threading.Tasks;
using Autofac;
using DynamicConfig;
using BRITEVEX.EventBusExtensions.Commands;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 109's trophies in the running program: the trophies service (111, its address in the dynamic config) answers from
    /// what the server stand-in holds; the feature's bus commands, widget, panel and popups run from the signed-in
    /// session.
    /// </summary>
    [Collection("App")]
    public sealed class TrophiesTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public TrophiesTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:trophies_service_path", _server.BaseUrl + "trophies/");
        }

        [Fact]
        public async Task The_machines_eligible_for_trophies_are_listed_on_the_bus()
        {
            _server.Store("trophies/regular/machines", "{\"machineIds\":[14,16]}");

            using (var session = await FeatureLogin.LogIn(_app, _server))
            {
                var machines = await session.Resolve<GenericCommandProxy>()
                    .Execute<int[], object>("BRITEVEX.Trophies", "GetTrophiesEligibleMachines", null);

                Assert.Equal(new[] { 14, 16 }, machines);
            }
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
        }
    }
}
