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
using EventBus.Extensions;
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
            WriteStoryMachine503(_root);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        /// <summary>Story machine 503's content (a feature-manager machine's, as MachinesMoreTests writes it), with its logo and its
        /// story mission panel's holder, and its fly icons' scene.</summary>
        internal static void WriteStoryMachine503(string root)
        {
            MachinesMoreTests.WriteFeatureManagerMachineContent(root, 503);
            Machine15.WriteContent(root, 503, MachinesMoreTests.FieldNodes + "\nlogo_anim:Monosyne.Scene.V3.ControlNode\nmissions_feature_slot_holder");
            File.WriteAllText(Path.Combine(root, "game503/slot/popups/FlyIcon/scene.object"), "");
        }

        private ContainerNode Screen => _app.Resolve<IObservableViewContext>().ViewContext is ViewContext context ? context.View : null;

        private T Find<T>(string id = null) where T : AbstractNode => _app.Host.Run(() => FeatureLogin.Find<T>(Screen, id));

        private static string Pack(string id, string name, int type, string data) =>
            new JObject { ["id"] = id, ["data"] = new JArray(new JObject { ["name"] = name, ["type"] = type, ["data"] = data }) }.ToString();

        private static IDictionary<string, object> Mission(int progress) => new Dictionary<string, object>
        {
            ["IsPostponed"] = false, ["ChapterIndex"] = 2, ["FlamesAmount"] = 7, ["IsActive"] = true, ["HolderId"] = "missions_feature_slot_holder",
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
            // The story's step is the mission's panel (a story the service fails to give would close the machine).
            _server.Store("stories/story", "{\"flamesAmount\":7,\"step\":{\"id\":\"step-1\",\"chapterIndex\":2,\"runId\":1," +
                "\"uiData\":{\"assetId\":\"panel-1\",\"charactersAssetId\":\"chars-1\"},\"choices\":[{\"id\":\"go\"}]},\"mission\":{\"status\":\"inactive\"}}");
            _app.Resolve<DynamicConfigStore>().Set("story:included_machines", new[] { 503 });
            _session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.Stories);
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
            var bus = _session.Resolve<IEventBusService>();
            // The panel has the machine's watermarks updater take the mission's watermark asset: mark-1, an image here and no
            // watermarks config, so the machine tells it failed (it says nothing for a request with no watermark name or key).
            var watermarksFailed = 0;
            using var machineWatermarks = bus.SubscribeSimple("BRITEVEX.IconWatermarks", "WatermarksConfigurationUpdateFailed",
                () => System.Threading.Interlocked.Exchange(ref watermarksFailed, 1));

            // The story machine is loaded from the lobby: its slot starts (125/Stories loads the story there), then is ready,
            // and the mission's monitor has the slot's initial activities (GetInitialSlotActivities) from the machine's own
            // notification component.
            Machine15.Load(_app, _server, _session, id: 503);
            var holder = Find<ContainerNode>("missions_feature_slot_holder");
            _app.Host.Run(() => bus.Publish<IDictionary<string, object>>("BRITEVEX.StoriesMissions", "ShowMissionPanel", Mission(3)));

            FeatureLogin.WaitUntil(() => Find<StoriesMissionProgressPanel>() != null);
            var panel = Find<StoriesMissionProgressPanel>();
            Assert.Same(holder, _app.Host.Run(() => panel.Parent));
            Assert.Equal("30%", _app.Host.Run(() => ((Monosyne.Renderers.ITextRenderer)panel._txtProgressMission.TextLineRenderer).Text));
            FeatureLogin.WaitUntil(() => System.Threading.Volatile.Read(ref watermarksFailed) == 1);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => panel._txtCharacterArea.TextBlockRenderer.Text) == "Spin 10 times");
            Assert.Equal(0.3f, _app.Host.Run(() => panel._progress.Numeric.Value), 3);
        }

        [Fact]
        public async Task AStoryWatermarkWhoseConfigLacksItsDetectorSectionIsToldAsFailed()
        {
            // A watermarks config with its fly section and no detector section.
            _server.Store("assets", "[" + Pack("mark-2", "icon_watermark_config", 3, "{\"watermarksFlyConfiguration\":{\"flyTargetId\":\"coins\"}}") + "," +
                Pack("panel-1", "panel", 3, "{\"lines\":[]}") + "," + Pack("chars-1", "panelCharacters", 3, "{\"characters\":[]}") + "]");
            _server.Store("stories/story", "{\"flamesAmount\":7,\"step\":{\"id\":\"step-1\",\"chapterIndex\":2,\"runId\":1," +
                "\"uiData\":{\"assetId\":\"panel-1\",\"charactersAssetId\":\"chars-1\"},\"choices\":[{\"id\":\"go\"}]},\"mission\":{\"status\":\"inactive\"}}");
            _app.Resolve<DynamicConfigStore>().Set("story:included_machines", new[] { 503 });
            _session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.Stories);
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
            var bus = _session.Resolve<IEventBusService>();
            var watermarksFailed = 0;
            using var machineWatermarks = bus.SubscribeSimple("BRITEVEX.IconWatermarks", "WatermarksConfigurationUpdateFailed",
                () => System.Threading.Interlocked.Exchange(ref watermarksFailed, 1));
            Machine15.Load(_app, _server, _session, id: 503);

            // Asked once the slot's watermarks updater listens.
            FeatureLogin.WaitUntil(() =>
            {
                try
                {
                    bus.PublishRequest<EventBus.Events.Data.UnitSerializable>("BRITEVEX.IconWatermarks", "UpdateSlotoStoriesIconWatermarks",
                        new UpdateSlotoStoriesIconWatermarksDto { WatermarkName = "mark-2", WatermarkKey = "Stories" });
                    return true;
                }
                catch (EventBus.Request.Exceptions.EventBusNoSubscribersException)
                {
                    return false;
                }
            });

            // The machine's watermarks updater tells the update failed.
            FeatureLogin.WaitUntil(() => System.Threading.Volatile.Read(ref watermarksFailed) == 1);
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
