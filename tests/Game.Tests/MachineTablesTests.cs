using System;
using System.Collections.Generic;
using System.IO;
using Autofac;
using BRITEVEX.Machine.SSFF;
using BRITEVEX.Machines.Composition;
using BRITEVEX.Machines.MiniGames.Infra;
using Core.Storage;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 126's machine tables in the signed-in program: the mini-game table merged as 064's slot bootstrapper merges the
    /// "MiniGameFactory" registrations, looked up through 125's game id comparer (a machine's adventures and club ids,
    /// id + 11000 and id + 12000, are the machine); 064's stand mode choice of V3 resources by the game's package.
    /// </summary>
    [Collection("App")]
    public sealed class MachineTablesTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public MachineTablesTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        [Fact]
        public void AMachinesBonusGameIsFoundByItsIdInAnyRoom()
        {
            var miniGames = new CompositeMiniGameFactory(_session.ResolveNamed<IEnumerable<IMiniGameFactory>>("MiniGameFactory"));

            Assert.Equal("PrinceBonusGame", miniGames.GetMinigameType(398).Name);
            // 467 plays 435's bonus; its adventures room id and 479's club room id are the machines.
            Assert.Equal("SugarSevenBonusGameScenario", miniGames.GetMinigameType(11467).Name);
            Assert.Equal("CloverAdventureBonusScenario", miniGames.GetMinigameType(12479).Name);
            Assert.False(miniGames.IsMinigameExists(452));
            Assert.False(miniGames.IsMinigameExists(13398));
        }

        [Fact]
        public void AGameWithoutItsPackageUsesV3ResourcesInStandMode()
        {
            var directory = _app.Container.ResolveNamed<IDirectory>("RemoteResourcesDirectory");
            Directory.CreateDirectory(directory.Path);
            var package = Path.Combine(directory.Path, "game9041.zip");
            File.WriteAllText(package, "");
            try
            {
                Assert.False(StandModeResourceVersionHelper.IsResourcesV3(_session, 9041));
                Assert.True(StandModeResourceVersionHelper.IsResourcesV3(_session, 9042));
            }
            finally
            {
                File.Delete(package);
            }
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
