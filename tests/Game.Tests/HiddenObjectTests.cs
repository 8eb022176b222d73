using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.HiddenObject.UI;
using BRITEVEX.Segmentation.API;
using DynamicConfig;
using EventBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's hidden-object event in the started program, started by its module starter in the signed-in session of a
    /// player in its segment: the lobby's feature icon shows the story's info while the machine's items are still to
    /// collect.
    /// </summary>
    [Collection("App")]
    public sealed class HiddenObjectTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "hidden-object-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public HiddenObjectTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.HiddenObject", "BRITEVEX.CommonViews.Popups");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:hidden_object_game_path", _server.BaseUrl + "ho/");
            _app.Resolve<DynamicConfigStore>().Set("stage_data:hidden_object_triggers_path", _server.BaseUrl + "ho_triggers/");
        }

        private ContainerNode _screen;

        private ContainerNode Screen => _screen;

        private T Find<T>(string id = null) where T : AbstractNode => _app.Host.Run(() => FeatureLogin.Find<T>(Screen, id));

        /// <summary>A running event whose machine's items are all collected (or not), its story and a round of two items.</summary>
        private void StoreTheEvent(bool itemsCollected, long roundTimeLeftMs = 60000)
        {
            _server.Store("ho/state", "{\"enabled\":true,\"timeLeft\":3600000}");
            _server.Store("ho_triggers/progress", "{\"betRanges\":[{\"min\":1,\"max\":100}],\"betIndicatorMax\":10,\"hints\":2,\"toCollectItems\":[" +
                "{\"id\":\"3\",\"collected\":true},{\"id\":\"7\",\"collected\":" + (itemsCollected ? "true" : "false") + "}]}");
            _server.Store("ho/story", "{\"storyId\":\"s-1\",\"cycleNumber\":2,\"foundItemsCount\":4,\"totalItemsCount\":10}");
            _server.Store("ho/story/info", "{\"storyAssetId\":\"77\"}");
            _server.Store("assets", "[]");
            _server.Store("ho/round", "{\"items\":[{\"id\":\"3\",\"newBadge\":true},{\"id\":\"7\"}],\"hints\":2,\"timeLeft\":" + roundTimeLeftMs + "}");
            _server.Store("ho/round/start", "{}");
        }

        /// <summary>
        /// Signs in a player in the event's segment and taps the lobby's hidden-object icon (again each second until the
        /// view shows: the icon is heard once the event's time has come from the server).
        /// </summary>
        private async Task TapTheLobbyIconUntil(Func<bool> shown)
        {
            _session = await FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.HiddenObject });
            _screen = ((ViewContext)_session.Resolve<BRITEVEX.Orchestrator.Registration.IModulesOrchestrator>().RootViewContext).View;
            var bus = _session.Resolve<IEventBusService>();
            var tapped = DateTime.MinValue;
            FeatureLogin.WaitUntil(() =>
            {
                if (shown())
                    return true;
                if (DateTime.UtcNow - tapped > TimeSpan.FromSeconds(1))
                {
                    tapped = DateTime.UtcNow;
                    _app.Host.Run(() => bus.Publish("BRITEVEX.Arena", "FeatureIconClicked", GameFeature.HiddenObjectsMachine));
                }
                return false;
            });
        }

        [Fact]
        public async Task TheLobbyIconShowsTheStorysInfoWhileTheMachinesItemsAreStillToCollect()
        {
            StoreTheEvent(itemsCollected: false);
            await TapTheLobbyIconUntil(() => Find<HiddenObjectInfoPopup>() != null);

            Assert.Equal("4/10", _app.Host.Run(() => Find<HiddenObjectInfoPopup>()._colectedItemsValue.Text));
            Assert.NotEmpty(_server.RequestsTo("ho_triggers/progress"));
            Assert.Empty(_server.RequestsTo("ho/round"));
        }

        public void Dispose()
        {
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Directory.Delete(_root, true);
        }
    }
}
