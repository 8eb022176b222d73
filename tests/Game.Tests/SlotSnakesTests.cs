using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Orchestrator.Registration;
using EventBus;
using EventBus.Extensions;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 103's snakes board inside a slot during a social-lift event, in the running program: its module found by the
    /// start's module scan, its root controller started in the session, the board added when the event is joined and
    /// taken away when the social room closes.
    /// </summary>
    [Collection("App")]
    public sealed class SlotSnakesTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "slotsnakes-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public SlotSnakesTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.SlotSnakes");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        private object Find(string tag) => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag(tag));

        private static IDictionary<string, object> Board() => new Dictionary<string, object>
        {
            ["boardId"] = 1, ["pinPosition"] = 3, ["width"] = 5, ["height"] = 5, ["freeSpinsStarted"] = false,
            ["questionMarks"] = new IDictionary<string, object>[0],
            ["cellConnectors"] = new IDictionary<string, object>[0]
        };

        [Fact]
        public async Task TheBoardIsShownOnJoiningAnEventAndRemovedWhenTheRoomCloses()
        {
            _session = await FeatureLogin.LogIn(_app, _server);
            FeatureLogin.WaitUntil(() => Find("SlotSnakeModuleRootController") != null);
            var bus = _app.Resolve<IEventBusService>();

            _app.Host.Run(() => bus.Publish("BRITEVEX.SlotSnakes", "SlotSnakeBoardStateOnJoinUpdated", Board()));
            FeatureLogin.WaitUntil(() => Find("SlotSnakeMainController") != null);

            _app.Host.Run(() => bus.PublishSimple("BRITEVEX.SocialLift", "SocialLiftClosed"));
            FeatureLogin.WaitUntil(() => Find("SlotSnakeMainController") == null);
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
