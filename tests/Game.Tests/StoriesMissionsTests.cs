using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Segmentation.API;
using BRITEVEX.StoriesMissions.Contracts;
using BRITEVEX.StoriesMissions.View;
using DynamicConfig;
using EventBus;
using Monosyne.Scene.V3;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's story mission panel in the started program, started by its feature starter in the signed-in session of a
    /// player with the stories feature: on a story machine (story:included_machines) a pushed mission shows the panel in
    /// the machine's holder, with its flames, chapter, progress and the line for its step from the dynamic assets.
    /// </summary>
    [Collection("App")]
    public sealed class StoriesMissionsTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "stories-missions-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public StoriesMissionsTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.StoriesMissions", "BRITEVEX.CommonViews.Popups");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        private ContainerNode Screen => _app.Resolve<IObservableViewContext>().ViewContext is ViewContext context ? context.View : null;

        private T Find<T>(string id = null) where T : AbstractNode => _app.Host.Run(() => FeatureLogin.Find<T>(Screen, id));

        private static string Pack(string id, string name, int type, string data) =>
            new JObject { ["id"] = id, ["data"] = new JArray(new JObject { ["name"] = name, ["type"] = type, ["data"] = data }) }.ToString();

        private static IDictionary<string, object> Mission(int progress) => new Dictionary<string, object>
        {
            ["IsPostponed"] = false, ["ChapterIndex"] = 2, ["FlamesAmount"] = 7, ["IsActive"] = true, ["HolderId"] = "storyHolder",
            ["Progress"] = progress, ["Goal"] = 10, ["AssetId"] = "panel-1", ["CharactersAssetId"] = "chars-1",
            ["WatermarkAssetId"] = "mark-1", ["Id"] = "mission-1", ["CustomizationActions"] = new IDictionary<string, object>[0]
        };

        [Fact]
        public async Task AMissionOnAStoryMachineShowsItsPanelInTheMachinesHolder()
        {
            var cdn = _server.BaseUrl.TrimEnd('/') + "/cdn/";
            _server.Store("cdn/mark.png", "PNG");
            _server.Store("cdn/hero.png", "PNG");
            _server.Store("assets", "[" +
                Pack("mark-1", "icon_watermark", 2, cdn + "mark.png") + "," +
                Pack("panel-1", "panel", 3, "{\"lines\":[{\"progress\":0,\"text\":\"Begin\",\"characterImage\":\"" + cdn + "hero.png\"}," +
                    "{\"progress\":0.2,\"text\":\"Spin [goal] times\",\"characterImage\":\"" + cdn + "hero.png\"}]}") + "," +
                Pack("chars-1", "panelCharacters", 3, "{\"characters\":[]}") + "]");
            _app.Resolve<DynamicConfigStore>().Set("story:included_machines", new[] { 503 });
            _session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.Stories);
            var bus = _session.Resolve<IEventBusService>();
            using var slot = bus.SubscribeRequest<EventBus.Events.Data.UnitSerializable, SlotActivitiesDto>("BRITEVEX.Machines", "GetInitialSlotActivities",
                (_, __) => Task.FromResult(new SlotActivitiesDto { IsFreeSpins = false }));
            UpdateSlotoStoriesIconWatermarksDto watermarks = null;
            using var machineWatermarks = bus.SubscribeRequest<UpdateSlotoStoriesIconWatermarksDto, EventBus.Events.Data.UnitSerializable>("BRITEVEX.IconWatermarks",
                "UpdateSlotoStoriesIconWatermarks", (dto, __) => { watermarks = dto; return Task.FromResult(new EventBus.Events.Data.UnitSerializable()); });
            var holder = _app.Host.Run(() =>
            {
                var node = new ContainerNode(Screen.Game) { Id = "storyHolder" };
                Screen.AddChild(node);
                return node;
            });

            // The machine's slot starts, then is ready, as a machine does (125/Stories loads the story there; this test
            // gives no story, so the story's own flow ends with its error popup).
            _app.Host.Run(() => bus.Publish("StartStopSlot", "SlotRootControllerStarted", 503));
            _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 503));
            _app.Host.Run(() => bus.Publish<IDictionary<string, object>>("BRITEVEX.StoriesMissions", "ShowMissionPanel", Mission(3)));

            FeatureLogin.WaitUntil(() => Find<StoriesMissionProgressPanel>() != null);
            var panel = Find<StoriesMissionProgressPanel>();
            Assert.Same(holder, _app.Host.Run(() => panel.Parent));
            Assert.Equal("30%", _app.Host.Run(() => ((Monosyne.Renderers.ITextRenderer)panel._txtProgressMission.TextLineRenderer).Text));
            FeatureLogin.WaitUntil(() => watermarks != null);
            Assert.Equal(("mark-1", "Stories"), (watermarks.WatermarkName, watermarks.WatermarkKey));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => panel._txtCharacterArea.TextBlockRenderer.Text) == "Spin 10 times");
            Assert.Equal(0.3f, _app.Host.Run(() => panel._progress.Numeric.Value), 3);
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
