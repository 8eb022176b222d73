using System;
using System.IO;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.API.Interfaces.Command;
using BRITEVEX.Clans.Arena.Welcome.View;
using BRITEVEX.Orchestrator.Registration;
using DynamicConfig;
using EventBus;
using Monosyne.Scene.V3;
using Server;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 123/Clans in the signed-in program: the clan arena opened from the lobby reads the player's clans from the clans
    /// server (the server stand-in) and, for a player in no clan, shows the welcome popup.
    /// </summary>
    [Collection("App")]
    public sealed class ClansArenaTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "clans-arena-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public ClansArenaTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.Clans", "BRITEVEX.CommonViews");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:clans_service_path_v2", _server.BaseUrl + "clans/");
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        private sealed class ArenaOpener : ControllerBase
        {
            private readonly ICommandFactory _commandFactory;

            public ArenaOpener(ICommandFactory commandFactory)
            {
                _commandFactory = commandFactory;
            }

            protected override void OnInitialize()
            {
            }

            protected override void OnStart()
            {
                _commandFactory.Get<IOpenClanArenaCommand>().Execute(this);
            }

            protected override void OnStop()
            {
            }
        }

        [Fact]
        public void APlayerInNoClanIsWelcomed()
        {
            _server.Store("clans/public/v2/users/me/clans", "{\"requestedClanIds\":[]}");
            var lobby = _session.Resolve<IModulesOrchestrator>();
            var root = ((ViewContext)lobby.RootViewContext).View;
            _app.Host.Run(() =>
            {
                var opener = new ArenaOpener(_session.Resolve<ICommandFactory>());
                opener.SetViewContext(lobby.RootViewContext);
                lobby.AddController(opener);
            });

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ClanWelcomePopup>(root)) != null);
            Assert.NotEmpty(_server.RequestsTo("clans/public/v2/users/me/clans"));
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Directory.Delete(_root, true);
        }
    }
}
