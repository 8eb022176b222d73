using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Segmentation.API;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// What a machine's screen does in the running program (machine 15 and others of Machine15's content, loaded from the lobby as
    /// MachineSpinTests loads it): its bottom panel's autospin, its package on a stand.
    /// </summary>
    [Collection("App")]
    public sealed class MachineScreenTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "machine-screen-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private TestApp _app;
        private ILifetimeScope _session;
        private ContainerNode _machineView;
        private string _package;

        public MachineScreenTests()
        {
            Machine15.WriteContent(_root);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
        }

        /// <summary>Starts the program (with the launch's link given) and signs in a player whose segments have the given features.</summary>
        private void Start(string deepLink = null, GameFeature[] segments = null, IDictionary<string, object> dynamicConfig = null)
        {
            _app = TestApp.Start(deepLink, dynamicConfig);
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, segments ?? new GameFeature[0]).GetAwaiter().GetResult();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
        }

        /// <summary>Loads the machine from the lobby, as in MachineSpinTests, keeping its scene.</summary>
        private void LoadMachine()
        {
            using (_app.Resolve<IEventBusService>().Subscribe<SF.Common.UI.IViewContext>("BRITEVEX.Machines:MachinesActivity", "SceneInitialized", c => _machineView = c.View))
                Machine15.Load(_app, _server, _session);
        }

        [Fact]
        public void AnAutospinChosenOnTheBottomPanelSpinsItsCountAndStops()
        {
            Start(segments: new[] { GameFeature.AutoSpin }, dynamicConfig: new Dictionary<string, object> { ["autospins:values"] = new[] { "2", "25", "50", "100", "200" } });
            LoadMachine();
            for (var i = 0; i < 3; i++)
                _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,2,6],[7,3,7],[8,4,8],[9,5,9]],\"totalBet\":100,\"winAmount\":0,\"linesCount\":20," +
                    "\"winLines\":[],\"features\":[],\"featureStates\":[]},\"features\":{\"jackpot\":{}},\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":900}}");
            // The player holds the spin button, which opens the autospin panel, and taps its "2".
            _app.Host.Run(() =>
            {
                var spin = FeatureLogin.Find<ButtonNode>(FeatureLogin.Find<WidgetNode>(_machineView, "SpinBtn"), "landscape");
                spin.Touch(new Monosyne.Events.LongTouchEvent());
                spin.Touch(new Monosyne.Events.UpEvent());
                FeatureLogin.Find<WidgetNode>(_machineView, "Panel").FindByType<ButtonNode>()
                    .Single(b => FeatureLogin.Find<BitmapTextNode>(b, "BtnName").TextLineRenderer.Text == "2").Touch(new Monosyne.Events.UpEvent());
            });
            // Two spins are played, one after the other; then the autospin ends, as the event stream tells, and no more are played.
            var ended = "AutoSpinEndedEvent{machineId=15, spinsSelected=2, filterEventType=BUSINESS_MONITORING, spinsDone=2, spinsFinishReason=AutoSpinEnded}";
            FeatureLogin.WaitUntil(() => _app.Resolve<EventStreaming.EventStreamingService>().SentEvents.Any(e => e.ToString() == ended), 30000);
            FeatureLogin.WaitForFrame(_app);
            Assert.Equal(2, _server.RequestsTo("slots/spin").Count);
        }

        [Fact]
        public void OnAFullOfflineStandAV3MachineWhosePackageIsDownloadedIsLoadedFromItsPackage()
        {
            // Machine 17's content only in its package, game17.zip; the stand has it among its downloaded packages too.
            Machine15.WriteContent(_root, 17);
            System.IO.Compression.ZipFile.CreateFromDirectory(Path.Combine(_root, "game17"), Path.Combine(_root, "game17.zip"));
            Directory.Delete(Path.Combine(_root, "game17"), true);
            Start("game://open?standmode=true&fulloffline=true");
            var remoteResources = _app.Container.ResolveNamed<Core.Storage.IDirectory>("RemoteResourcesDirectory");
            Directory.CreateDirectory(remoteResources.Path);
            File.Copy(Path.Combine(_root, "game17.zip"), _package = Path.Combine(remoteResources.Path, "game17.zip"), true);
            // The lobby flags it V3 (Machine15.Load's game): on the stand it is loaded from its package (with none, from its folder).
            Machine15.Load(_app, _server, _session, id: 17);
        }

        public void Dispose()
        {
            _app?.Dispose();
            _server.Dispose();
            if (_package != null)
                File.Delete(_package);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
