using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Games.API.Command;
using BRITEVEX.Games.API.Command.UpdateMachines;
using BRITEVEX.Shared.GameMode;
using BRITEVEX.Games.API.Games;
using BRITEVEX.SagaJackpot.Contracts;
using BRITEVEX.SagaJackpot.View.Popup;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Server;
using SF.Common.GameState;
using SF.Common.View;
using SF.Common.View.CanvasFactory;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's saga jackpot in the started program, for a player whose features have the saga jackpot: a machine asks
    /// "BRITEVEX.Saga"/CreateSagaJackpotPanel for the jackpot panel in one of its containers: the panel controller is made
    /// for the first request, and a second is refused while it stands.
    /// </summary>
    [Collection("App")]
    public sealed class SagaJackpotTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "saga-jackpot-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public SagaJackpotTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.SagaJackpot");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.SagaJackpot).GetAwaiter().GetResult();
        }

        [Fact]
        public void CreatesTheJackpotPanelInTheMachinesContainerOnce()
        {
            _app.Host.Run(() =>
            {
                // From the lobby into a machine (the screen starts attached to one, Machine).
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby;
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Machine;
                var view = _app.Resolve<IObservableMachineViewContext>().ViewContext.View;
                var node = new ContainerNode(view.Game) { Id = "sagaJackpotHolder" };
                view.AddChild(node);
            });

            // The feature starts with the session; until its root controller runs, nobody answers the request.
            SagaJackpotPanelCreationResult first = null;
            FeatureLogin.WaitUntil(() => (first = RequestPanel()) != null);
            Assert.True(first.IsCreatedSuccessfully);

            Assert.False(RequestPanel().IsCreatedSuccessfully);
        }

        [Fact]
        public void AWheelReadyOnTheServerIsShownWhenTheAdventureRoomsSlotIsIdleAndPlayedOnItsButton()
        {
            // The wheel's four rings: 16, 12, 8 wedges and the jackpot's one.
            var circles = new[] { 16, 12, 8, 1 }.Select((count, circle) => "{\"circleId\":" + circle + ",\"wedges\":[" +
                string.Join(",", Enumerable.Range(0, count).Select(w => "{\"id\":" + w + ",\"type\":\"COINS\",\"winAmount\":700}")) + "]}");
            _server.Store("communal_jackpot/game/g-1", "{\"assetId\":\"\",\"circles\":[" + string.Join(",", circles) + "]}");
            _server.Store("adventures", "[{\"id\":42,\"name\":\"Island\",\"isAdventureRoom\":true}]");
            _session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.Games:MachinesService", "UpdateMachines",
                new UpdateMachinesCommandParams { MachineType = "adventures", GamesRepository = _app.Resolve<IGamesProvider>().GamesRepository })
                .GetAwaiter().GetResult();
            // An adventure room's slot is initialized in the machine, with its canvas registered as 064's slot registers it.
            var slot = _app.Host.Run(() =>
            {
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby;
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Machine;
                var context = _app.Resolve<IObservableMachineViewContext>().ViewContext;
                var layer = new ContainerNode(context.View.Game);
                context.View.AddChild(layer);
                var canvas = new CanvasFactory();
                canvas.SetContainer((int)CanvasFactoryLayer.StaticInfoHigh, layer);
                canvas.SetContainer(SlotRowTypes.Row3, new ContainerNode(context.View.Game) { Id = "row3" });
                _app.Resolve<ICanvasFactoryRegister>().RegisterFactoryWithId("SlotController", canvas);
                _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:MachinesActivity", "Initialized",
                    new SlotInitializedParams { GameId = 42, ViewContext = context });
                return (ContainerNode)context.View;
            });

            _server.Push("messaging", "{\"id\":\"m2\",\"type\":\"communal.gameReady\",\"payload\":{\"gameId\":\"g-1\"}}");
            SagaJackpotWheelMiniGamePopup wheel = null;
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated",
                    new SlotActivityContext(false, false, false, false, false, false, true)));
                return (wheel = _app.Host.Run(() => slot.FindByType<SagaJackpotWheelMiniGamePopup>().FirstOrDefault())) != null;
            });
            _server.Store("communal_jackpot/game/g-1/play", "{\"prizePools\":[],\"circles\":[" +
                string.Join(",", Enumerable.Range(0, 4).Select(c => "{\"circleId\":" + c + ",\"wedgeId\":0,\"win\":" + (c == 0 ? "true" : "false") + "}")) +
                "],\"rewardResponses\":[{\"skuId\":0,\"skuData\":{\"amount\":700}}]}");
            _app.Host.Run(() => wheel._btn.Tap());

            // The wheel turns to the won wedge and its prize is shown.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => slot.FindByType<SagaJackpotPrizeWinPopup>().FirstOrDefault()) != null);
            Assert.Single(_server.RequestsTo("communal_jackpot/game/g-1/play"));
        }

        private SagaJackpotPanelCreationResult RequestPanel() => _app.Host.Run(() =>
        {
            var context = _app.Resolve<IObservableMachineViewContext>().ViewContext;
            return _app.Resolve<IEventBusService>().PublishRequestSafe<SagaJackpotPanelCreationResult>("BRITEVEX.Saga",
                "CreateSagaJackpotPanel",
                new SagaJackpotPanelData
                {
                    ViewContextId = context.Id, PanelContainerId = "sagaJackpotHolder", IsMinimizable = true,
                    Source = (byte)LockOwnerType.Machine, MachineId = 42
                });
        }).GetAwaiter().GetResult();

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
