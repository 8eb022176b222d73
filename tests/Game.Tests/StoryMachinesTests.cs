using System;
using System.IO;
using Autofac;
using DynamicConfig;
using Server;
using Xunit;

namespace Game.Tests
{
    [Collection("App")]
    public sealed class StoryMachinesTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "story-machines-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public StoryMachinesTests()
        {
            MachinesMoreTests.WriteFeatureManagerMachineContent(_root, 503);
            Machine15.WriteContent(_root, 503, MachinesMoreTests.FieldNodes + "\nlogo_anim:Monosyne.Scene.V3.ControlNode");
            foreach (var scene in new[] { "popups/FlyIcon/scene" })
                File.WriteAllText(Path.Combine(_root, "game503/slot", scene + ".object"), "");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
        }

        [Fact]
        public void StoryMachine503IsLoadedFromTheLobby()
        {
            Machine15.Load(_app, _server, _session, id: 503);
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
