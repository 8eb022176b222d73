using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Pachinko.Trigger.Service;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SkuHandler.API.Builder;
using BRITEVEX.SkuHandler.API.Command;
using BRITEVEX.SkuHandler.API.Dto;
using BRITEVEX.SkuHandler.API.Model;
using DynamicConfig;
using EventBus;
using Monosyne.Scene.V3;
using Newtonsoft.Json;
using Server;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/Pachinko in the signed-in program: a pachinko board granted as a SKU while a slot is open is opened, its round
    /// asked for at the pachinko service with the board's id.
    /// </summary>
    [Collection("App")]
    public sealed class PachinkoTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "pachinko-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public PachinkoTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.Pachinko");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:pachinko_service_path", _server.BaseUrl + "pachinko/");
        }

        [Fact]
        public void AGrantedBoardIsOpenedWhileASlotIsOpenAndItsRoundAskedForAtTheServer()
        {
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.Pachinko, GameFeature.PachinkoEnabled })
                .GetAwaiter().GetResult();
            var orchestrator = _session.Resolve<ModulesOrchestrator>();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => orchestrator.GetByTag("PachinkoRootController")) != null);
            // The machine's slot controller, bound to its tag as 064's SlotCompositeController does, and the slot ready.
            _app.Host.Run(() =>
            {
                _session.Resolve<IPachinkoTriggerNotifierService>();
                var screen = new ContainerNode(_app.Game) { Id = "slot" };
                screen.Initialize();
                var slot = new SlotController();
                slot.SetViewContext(new ViewContext(screen, "slot"));
                slot.Start();
                orchestrator.BindControllerToTag(slot, "SlotController");
                _session.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 15);
            });

            var board = new SkuModel("146", _session.Resolve<ISkuDataBuilder>().BuildSkuData("146", JsonConvert.DeserializeObject<SkuDataDto>("{\"boardId\":\"b-1\"}")));
            _session.Resolve<ISkuHandlerPostProcessorCommand>().Execute(new[] { board }).GetAwaiter().GetResult();

            FeatureLogin.WaitUntil(() => _server.RequestsTo("pachinko/start").Any());
            var request = Assert.Single(_server.RequestsTo("pachinko/start"));
            Assert.Contains("boardId=b-1", request.Body + request.Query);
        }

        private sealed class SlotController : ControllerBase
        {
        }

        public void Dispose()
        {
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
