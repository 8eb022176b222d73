using System;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using BRITEVEX.Adventures.Controller;
using BRITEVEX.Adventures.Service;
using BRITEVEX.AdventuresJackpot.Contracts;
using BRITEVEX.Contracts.Arena;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using BRITEVEX.Components.Html;
using Monosyne.Scene.V3;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's Adventures in the started program, for a player whose segments have the adventures: the lobby's missions and
    /// the active mission's map read from the server (its machine step's machine fetched with the adventure rooms), its
    /// step proceeded, the chapter data 025's jackpot asks for answered from them, and the map opened from the bus by the
    /// arena's adventures component.
    /// </summary>
    [Collection("App")]
    public sealed class AdventuresMissionsTests : IDisposable
    {
        private const string Missions = "[{\"id\":5,\"typeId\":1,\"name\":\"Island\",\"timeToFinish\":3600,\"started\":true," +
            "\"prevChapterMissionId\":-1,\"priority\":1,\"data\":{\"description\":\"Win\"},\"missionUid\":\"m-1\",\"chapterId\":2}]";

        private const string Map = "{\"id\":5,\"name\":\"Island\",\"timeToFinish\":3600,\"timeTotal\":7200,\"missionUid\":\"m-1\"," +
            "\"chapterId\":2,\"priority\":3,\"status\":\"Active\",\"powerUp\":{\"durationSec\":600,\"multiplier\":2}," +
            "\"currentStep\":{\"id\":11,\"status\":\"Current\",\"achievements\":[{\"ruleId\":7,\"targetValue\":10}]},\"steps\":[" +
            "{\"id\":11,\"position\":1,\"type\":\"machine\",\"data\":{\"machineId\":42}}," +
            "{\"id\":12,\"position\":2,\"type\":\"premiumSale\",\"data\":{\"rewards\":[{\"skuId\":\"SicBo\",\"data\":{\"gameOwner\":\"q\",\"chipsAmount\":3}}]}}," +
            "{\"id\":13,\"position\":3,\"type\":\"GatsbyPackage\",\"data\":{\"rewards\":[{\"skuId\":\"Coins\",\"data\":{\"coinsAmount\":2000,\"coinsLabel\":\"2K\"}}]}}]}";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "adventures-missions-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public AdventuresMissionsTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.Adventures", "BRITEVEX.CommonViews");
            _server.Store("adventures/missions", Missions);
            _server.Store("adventures/missions/5", Map);
            _server.Store("adventures", "[{\"id\":42,\"name\":\"Island\",\"isAdventureRoom\":true}]");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.Adventures, GameFeature.Adventures2019 }).GetAwaiter().GetResult();
        }

        [Fact]
        public void TheActiveMissionsMapIsReadAndItsStepProceeded()
        {
            _server.Store("adventures/missions/5/proceed", "{\"rewardResults\":[{\"skuId\":\"SicBo\",\"result\":\"g-7\"}]}");
            var service = _session.Resolve<IAdventuresService>();

            var mission = service.UpdateAdventureLobbyInfo().GetAwaiter().GetResult().GetActiveMission();
            var map = service.UpdateAdventureMapInfo(mission.Id, CancellationToken.None).GetAwaiter().GetResult();
            var result = service.ProceedAdventure(mission.Id).GetAwaiter().GetResult();

            Assert.Equal(5, mission.Id);
            Assert.True(map.IsCurrentStepAccordingMachineId(42));
            Assert.Equal(2000d, map.CoinsReward);
            Assert.Single(_server.RequestsTo("adventures"));
            Assert.Equal("g-7", result.GetSicBoRewardResult().Result);
            Assert.Single(_server.RequestsTo("adventures/missions/5/proceed"));
        }

        [Fact]
        public void TheJackpotsChapterDataIsAnsweredFromTheMissionsMap()
        {
            var service = _session.Resolve<IAdventuresService>();
            service.UpdateAdventureMapInfo(5, CancellationToken.None).GetAwaiter().GetResult();

            var bus = _app.Resolve<IEventBusService>();
            AdventuresSelectedChapterData data = null;
            FeatureLogin.WaitUntil(() => (data = _app.Host.Run(() => bus.PublishRequestSafe<AdventuresSelectedChapterData>("BRITEVEX.Adventures",
                "GetAdventuresData", new UnitSerializable())).GetAwaiter().GetResult()) != null);

            Assert.Equal(3, data.SelectedDifficulty);
            Assert.Equal("m-1", data.MissionUid);
        }

        [Fact]
        public void TheMapOpenedFromTheBusReadsTheActiveMissionsMap()
        {
            var component = _session.Resolve<System.Collections.Generic.IEnumerable<ISlimArenaComponent>>().OfType<AdventuresArenaComponent>().Single();
            var hidden = false;
            component.OnHideUi += () => hidden = true;
            component.ArenaDestination = ArenaDestination.None;
            _app.Host.Run(() =>
            {
                var orchestrator = _session.Resolve<IModulesOrchestrator>();
                var canvas = new ContainerNode(orchestrator.RootViewContext.View.Game);
                orchestrator.RootViewContext.View.AddChild(canvas);
                component.Provider = new Canvases(canvas);
                component.Controller.SetViewContext(orchestrator.RootViewContext);
                orchestrator.AddController(component.Controller);
                _app.Resolve<IEventBusService>().PublishSimple("BRITEVEX.Adventures", "OpenAdventureMap");
            });

            FeatureLogin.WaitUntil(() => _server.RequestsTo("adventures/missions/5").Count > 0);
            Assert.True(hidden);
        }

        /// <summary>The arena's canvases, as the arena gives them to its components: here one node for all.</summary>
        private sealed class Canvases : ICanvasProvider
        {
            private readonly ContainerNode _canvas;

            public Canvases(ContainerNode canvas) => _canvas = canvas;

            public ContainerNode GetCanvas(CanvasType canvasType) => _canvas;
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
