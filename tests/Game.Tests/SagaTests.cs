using System;
using System.IO;
using Autofac;
using BRITEVEX.Saga.Contracts;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Segmentation.API;
using DynamicConfig;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Server;
using SF.Common.GameState;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's saga in the started program, for a player whose features have the saga: its starter runs in the signed-in
    /// session, and in the lobby its actions answer "BRITEVEX.Saga"'s navigation requests.
    /// </summary>
    [Collection("App")]
    public sealed class SagaTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "saga-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public SagaTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.Saga");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:saga_service_path", _server.BaseUrl + "saga/");
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.Saga).GetAwaiter().GetResult();
            // The player is in the lobby.
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby);
        }

        [Fact]
        public void TheLobbyKeepsTheNavigationAskedFor()
        {
            // The feature starts with the session; until its lobby controllers run, nobody answers the request.
            FeatureLogin.WaitUntil(() => Request<UnitSerializable>("ChangeNavigationType",
                new SagaNavigationParameters { NavigationType = (int)SagaNavigationType.LastVisitedIsland }) != null);

            var navigation = Request<SagaNavigationParameters>("GetNavigationType", UnitSerializable.Nothing);
            Assert.Equal((int)SagaNavigationType.LastVisitedIsland, navigation.NavigationType);
        }

        private T Request<T>(string name, IFastSerializable data) where T : class, IFastDeserializable, new() => _app.Host.Run(() =>
            _app.Resolve<IEventBusService>().PublishRequestSafe<T>("BRITEVEX.Saga", name, data)).GetAwaiter().GetResult();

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
