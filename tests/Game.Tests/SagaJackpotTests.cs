using System;
using System.IO;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.SagaJackpot.Contracts;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Server;
using SF.Common.GameState;
using SF.Common.View;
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
            Directory.CreateDirectory(Path.Combine(_root, "Saga/JackpotPanel"));
            File.WriteAllText(Path.Combine(_root, "Saga/JackpotPanel/sceneJackpotPanel@.object"), "");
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
