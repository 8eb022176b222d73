using System;
using System.IO;
using Autofac;
using DynamicConfig;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Cash slot 493 (126/Game493, the Grizzly King) loaded from the lobby as MachinesMoreTests loads 502, with its map's
    /// nodes (its button's sound and its next reward's icons) and the sound of the map opened on a completed progress.
    /// </summary>
    [Collection("App")]
    public sealed class Machine493Tests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "machine-493-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public Machine493Tests()
        {
            MachinesMoreTests.WriteFeatureManagerMachineContent(_root, 493);
            File.AppendAllText(Path.Combine(_root, "game493/slot/scene.object"), "\nmap_i_btn/sound:Monosyne.Scene.V3.SoundPlayerNode\nmap_icons:Monosyne.Scene.V3.ControlNode" +
                "\naverage/txt_average_bet:Monosyne.Scene.V3.MultilineBitmapTextNode");
            File.WriteAllText(Path.Combine(_root, "game493/slot/sounds.object"), "open_map_on_pregress_complete/sound:Monosyne.Scene.V3.SoundPlayerNode");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
        }

        [Fact]
        public void Machine493IsLoadedFromTheLobbyAndSpun()
        {
            _server.Store("lobby", "[{\"id\":493,\"name\":\"m493\",\"resourceId\":493,\"isV3\":true}]");
            _app.Host.Run(() => _app.Resolve<EventBus.IEventBusService>().PublishRequest<EventBus.Events.Data.UnitSerializable>("BRITEVEX.Machines", "UpdateMachinesByGroupId",
                new BRITEVEX.Games.Contracts.UpdateMachinesByTypeCommandParams { MachineType = "lobby", WithRetry = false }).Task).Wait(30000);
            Machine15.Load(_app, _server, _session, game: _app.Resolve<BRITEVEX.Games.API.Games.IGamesProvider>().GamesRepository.GetById(493), id: 493);
            MachinesMoreTests.SpinOnce(_app, _server, _session);
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
