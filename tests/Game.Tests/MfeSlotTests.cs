using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Games.API.Games;
using BRITEVEX.MfeSlot.Contracts;
using BRITEVEX.MfeSlot.UI;
using Core.Storage;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 065's MFE slot in the signed-in program: an offer pushed on "MFE" runs one flow (the machine fetched into the "mfe"
    /// games, its resources downloaded, the orchestrator asked whether it may be played); a launched offer waits for a
    /// "MfeSlotTryStart"; a bonus's collect request is answered by how its flow ends (interrupted: not collected); the end of a spin session is
    /// reported and a close request ends the flow.
    /// </summary>
    [Collection("App")]
    public sealed class MfeSlotTests : IDisposable
    {
        private const string StatusPath = "mfe-slot/mfe-status";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "mfeslot-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        private readonly IEventBusService _bus;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private readonly List<string> _packages = new List<string>();
        private int _flowsCompleted;

        public MfeSlotTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.MfeSlot", "BRITEVEX.CommonViews.Popups");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _bus = _session.Resolve<IEventBusService>();
            _subscriptions.Add(_bus.SubscribeSimple("MfeSlotFlow", "MfeSlotFlowCompleted", () => _flowsCompleted++));
        }

        [Fact]
        public void APushedOfferIsFetchedDownloadedAndAskedFor()
        {
            StoreMachine(42);
            Downloaded(42);
            _server.Store(StatusPath, "{\"BetValue\":0,\"SlotStatus\":\"CannotPlay\"}");

            _server.Push("messaging", Offer(42, "g-1", "READY"));

            // The orchestrator does not let it be played: the flow ends.
            FeatureLogin.WaitUntil(() => _flowsCompleted == 1);
            var asked = _server.RequestsTo(StatusPath).Single();
            Assert.Contains("\"guid\":\"g-1\"", asked.Body);
            Assert.Contains("\"slotStatus\":\"Requested\"", asked.Body);
            Assert.Equal("Lion", _session.Resolve<IGamesProvider>().GamesRepository.GetGameModelsByType("mfe").Single().Name);
        }

        [Fact]
        public void ALaunchedOfferWaitsForTryStart()
        {
            StoreMachine(42);
            _server.Push("messaging", Offer(42, "g-1", "LAUNCHED"));
            _app.Host.Idle(500);
            Assert.Empty(_server.RequestsTo("mfe/42"));

            _app.Host.Run(() => _bus.PublishRequest<UnitSerializable>("BRITEVEX.MfeSlot", "MfeSlotTryStart",
                new TryStart { MachineId = 42, LaunchSource = 26 }));

            FeatureLogin.WaitUntil(() => _server.RequestsTo("mfe/42").Count == 1);
        }

        [Fact]
        public void ACollectedBonusWhoseMachineNeedsANewerAppCannotBeCollected()
        {
            _server.Store("mfe/43", "{\"id\":43,\"name\":\"Lion\",\"resourceId\":43,\"appUpdateRequired\":true}");
            var request = _app.Host.Run(() => _bus.PublishRequest<UserBonusMfeSlotSkuStartCollecting>("BRITEVEX.MfeSlot",
                "UserBonusMfeSlotSkuStartCollecting", new MfeMachineSkuData { machineId = 43 }));

            MandatoryDownloadRequiredPopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => Lobby().FindByType<MandatoryDownloadRequiredPopup>().FirstOrDefault())) != null);
            _app.Host.Run(() => popup.BfSearch<ButtonNode>("btn_close").Tap());

            Assert.True(request.Task.Wait(5000));
            Assert.False(request.Task.Result.canCollect);
        }

        [Fact]
        public void TheEndOfASpinSessionIsReportedAndACloseRequestEndsTheFlow()
        {
            StoreMachine(44);
            _server.Store(StatusPath, "{\"BetValue\":0,\"SlotStatus\":\"OK\"}");
            _server.Push("messaging", Offer(44, "g-4", "READY"));
            WaitForDownloadPopup();

            _app.Host.Run(() => _bus.PublishSimple("BRITEVEX.MfeSlot", "MfeSpinSessionComplete"));
            FeatureLogin.WaitUntil(() => _server.RequestsTo(StatusPath).Count == 1);
            Assert.Contains("\"slotStatus\":\"SpinningFinished\"", _server.RequestsTo(StatusPath)[0].Body);
            Assert.Contains("\"guid\":\"g-4\"", _server.RequestsTo(StatusPath)[0].Body);

            _app.Host.Run(() => _bus.PublishSimple("BRITEVEX.MfeSlot", "MfeSlotCloseRequest"));
            FeatureLogin.WaitUntil(() => _flowsCompleted == 1);
        }

        private MfeSlotDownloadPopup WaitForDownloadPopup()
        {
            MfeSlotDownloadPopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => Lobby().FindByType<MfeSlotDownloadPopup>().FirstOrDefault())) != null);
            return popup;
        }

        private void StoreMachine(int id) =>
            _server.Store("mfe/" + id, $"{{\"id\":{id},\"name\":\"Lion\",\"resourceId\":{id},\"resourceVersion\":\"1\"}}");

        private void Downloaded(int resourceId)
        {
            var directory = _app.Container.ResolveNamed<IDirectory>("RemoteResourcesDirectory");
            Directory.CreateDirectory(directory.Path);
            var package = Path.Combine(directory.Path, $"game{resourceId}.zip");
            File.WriteAllText(package, "");
            _packages.Add(package);
        }

        private static string Offer(int machineId, string guid, string status) =>
            $"{{\"id\":\"{guid}\",\"type\":\"MFE\",\"payload\":{{\"FeatureId\":1,\"MachineId\":{machineId},\"SlotStatus\":\"{status}\",\"Guid\":\"{guid}\",\"FeatureType\":\"MFE\"}}}}";

        private ContainerNode Lobby() => _app.Resolve<IObservableViewContext>().ViewContext.View;

        /// <summary>A "MfeSlotTryStart" request as its senders make it (machine, launch source, its additional id).</summary>
        private class TryStart : IFastSerializable
        {
            public int MachineId;
            public int LaunchSource;

            public IDictionary<string, object> Serialize() => new Dictionary<string, object>
            {
                { "machineId", MachineId }, { "launchSource", LaunchSource }, { "launchSourceAdditionalId", string.Empty }
            };
        }

        public void Dispose()
        {
            _subscriptions.ForEach(s => s.Dispose());
            _packages.ForEach(File.Delete);
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
