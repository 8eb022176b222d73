/*
 * Drives the signed-in program's MFE slot flow end to end. Each test stores canned server answers
 * and pushes offers on the "messaging" channel, then checks the requests the server received, the
 * bus events and the popups in the lobby. The constructor builds a content root, a server and a
 * signed-in session for each test, and Dispose tears them down. Finished flows are counted through
 * a bus subscription, so a test can wait for a flow to end or assert that it is still open. Work
 * on the app's objects goes through _app.Host.Run, and waits poll with FeatureLogin.WaitUntil.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Games.API.Games;
using BRITEVEX.MfeSlot.Contracts;
using BRITEVEX.MfeSlot.UI;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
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
    /// games, its resources downloaded, the orchestrator asked whether it may be played, and launched when it may); a launched offer waits for a
    /// "MfeSlotTryStart" or the next change of the screen; a bonus's collect request is answered by how its flow ends (interrupted: not collected); the launched machine's end of
    /// a spin session (13488's last free-spins round) is reported and a close request ends the flow.
    /// </summary>
    [Collection("App")]
    public sealed class MfeSlotTests : IDisposable
    {
        /// <summary>
        /// The orchestrator's status endpoint. Tests store its answer here and read back what the
        /// flow posted: one "Requested" per asked offer, and after a session ends a second post
        /// with "SpinningFinished".
        /// </summary>
        private const string StatusPath = "mfe-slot/mfe-status";

        /// <summary>
        /// A fresh folder for each test instance, so runs never share content. The "N" format gives
        /// 32 hex digits with no dashes. Dispose deletes the folder.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "mfeslot-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        private readonly IEventBusService _bus;
        /// <summary>
        /// Holds bus subscriptions from the constructor and from the tests. Dispose releases them
        /// first, so no handler fires while the session is being torn down.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// Package files written by Downloaded. They sit in the app's resource directory, not under
        /// _root, so Dispose deletes them one by one.
        /// </summary>
        private readonly List<string> _packages = new List<string>();
        /// <summary>
        /// Incremented on each "MfeSlotFlowCompleted". A value of 1 means the flow ended; 0 means a
        /// launched or downloading flow is still open.
        /// </summary>
        private int _flowsCompleted;

        /// <summary>
        /// The steps run in a fixed order. Content and environment variables must exist before
        /// TestApp.Start reads them, and the session must exist before the bus is resolved from it.
        /// GetResult blocks until the login has finished.
        /// </summary>
        public MfeSlotTests()
        {
            // Machine 13488's content: its scene's nodes its components look up, its icons', sounds', free-spins popups' and fly icon's scenes.
            Machine15.WriteContent(_root, 13488, "\nwelcome_sound\nanimStates\ninfo/btn_info:ButtonNode\nreels_free_spin\nreels_spin\nicons_holder_0/slot_start_0\nicons_holder_0/slot_end_0" +
                "\nfs_indicator/fs_ramaining\nfs_indicator/fs_counter:Monosyne.Scene.V3.BitmapTextNode");
            // Each entry becomes an empty .object file. For example, "flyicon/scene" becomes
            // game13488/slot/flyicon/scene.object. The directory is created first because
            // File.WriteAllText does not create folders.
            foreach (var scene in new[] { "icons/icons", "sounds/sounds", "sounds/background/scene", "popups/freespins/start/scene", "popups/freespins/lose/scene", "flyicon/scene" })
            {
                var file = Path.Combine(_root, "game13488/slot", scene + ".object");
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, "");
            }
            // These variables are process-wide, so Dispose resets both to null.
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
            // Single() also checks that the flow asked the orchestrator exactly once.
            var asked = _server.RequestsTo(StatusPath).Single();
            Assert.Contains("\"guid\":\"g-1\"", asked.Body);
            Assert.Contains("\"slotStatus\":\"Requested\"", asked.Body);
            // "Lion" comes from StoreMachine, which shows the fetched machine was added under the
            // "mfe" type.
            Assert.Equal("Lion", _session.Resolve<IGamesProvider>().GamesRepository.GetGameModelsByType("mfe").Single().Name);
        }

        [Fact]
        public void AnOfferThePlayerMayPlayIsLaunched()
        {
            StoreMachine(45);
            Downloaded(45);
            _server.Store(StatusPath, "{\"BetValue\":0,\"SlotStatus\":\"CanPlay\"}");
            // Filled by the SwitchGame handler and read back inside _app.Host.Run. Single() there
            // proves exactly one launch happened.
            var launched = new List<BRITEVEX.Games.API.Model.GameModel>();
            var launchCompleted = false;
            _subscriptions.Add(_bus.Subscribe<BRITEVEX.Games.API.Events.SwitchGameEvent>("BRITEVEX.Shared:Games", "SwitchGame", e => launched.Add(e.Game)));
            _subscriptions.Add(_bus.SubscribeSimple("MfeSlotFlow", "MfeSlotLaunchComplete", () => launchCompleted = true));

            _server.Push("messaging", Offer(45, "g-5", "READY"));

            FeatureLogin.WaitUntil(() => launchCompleted);
            var game = _app.Host.Run(() => launched.Single());
            Assert.Equal(45, game.GameId);
            Assert.True(game.IsMfeSlot);
            // The flow stays open while the machine is played.
            Assert.Equal(0, _flowsCompleted);
        }

        [Fact]
        public void AnOfferWhosePackageIsNotThereShowsItsDownloadAndWaitsForIt()
        {
            // Downloaded is not called, so no package file exists for machine 44.
            StoreMachine(44);

            _server.Push("messaging", Offer(44, "g-2", "READY"));

            // No package yet: its download is queued and its progress shown; the slot is not asked for while it downloads.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().FindByType<MfeSlotDownloadPopup>().Any()));
            // After 1.5 s the popup is still shown and no status request was made. This tells a
            // flow waiting for its download apart from one that is merely slow.
            _app.Host.Idle(1500);
            Assert.True(_app.Host.Run(() => Lobby().FindByType<MfeSlotDownloadPopup>().Any()));
            Assert.Empty(_server.RequestsTo(StatusPath));
            Assert.Equal(0, _flowsCompleted);
        }

        [Fact]
        public void ALaunchedOfferWaitsForTryStart()
        {
            StoreMachine(42);
            // A "LAUNCHED" offer is only queued: after 500 ms machine 42 has not been fetched.
            _server.Push("messaging", Offer(42, "g-1", "LAUNCHED"));
            _app.Host.Idle(500);
            Assert.Empty(_server.RequestsTo("mfe/42"));

            _app.Host.Run(() => _bus.PublishRequest<UnitSerializable>("BRITEVEX.MfeSlot", "MfeSlotTryStart",
                new TryStart { MachineId = 42, LaunchSource = 26 }));

            // Exactly one fetch shows that the TryStart for machine 42 started the queued offer's
            // flow.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("mfe/42").Count == 1);
        }

        [Fact]
        public void ATryStartFindsItsOfferQueuedBehindAnotherMachines()
        {
            StoreMachine(41);
            StoreMachine(42);
            // Offer 41 is queued first. A TryStart for 42 must still reach 42's offer, and must do
            // so within the 5000 ms wait below.
            _server.Push("messaging", Offer(41, "g-3", "LAUNCHED"));
            _server.Push("messaging", Offer(42, "g-1", "LAUNCHED"));
            _app.Host.Idle(500);

            _app.Host.Run(() => _bus.PublishRequest<UnitSerializable>("BRITEVEX.MfeSlot", "MfeSlotTryStart",
                new TryStart { MachineId = 42, LaunchSource = 26 }));

            // Machine 42's offer is found behind 41's, at once, and its flow runs.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("mfe/42").Count == 1, 5000);
        }

        [Fact]
        public void AQueuedOfferIsStartedOnTheNextChangeOfTheScreen()
        {
            StoreMachine(42);
            _server.Push("messaging", Offer(42, "g-1", "LAUNCHED"));
            _app.Host.Idle(500);
            Assert.Empty(_server.RequestsTo("mfe/42"));

            // The screen changes (a machine is entered): the queued offer's flow is started.
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = SF.Common.GameState.ApplicationState.Machine);

            FeatureLogin.WaitUntil(() => _server.RequestsTo("mfe/42").Count == 1);
        }

        [Fact]
        public void ACollectedBonusWhoseMachineNeedsANewerAppCannotBeCollected()
        {
            // No resourceVersion is given and appUpdateRequired is true. The collect request
            // should end at the mandatory-download popup.
            _server.Store("mfe/43", "{\"id\":43,\"name\":\"Lion\",\"resourceId\":43,\"appUpdateRequired\":true}");
            var request = _app.Host.Run(() => _bus.PublishRequest<UserBonusMfeSlotSkuStartCollecting>("BRITEVEX.MfeSlot",
                "UserBonusMfeSlotSkuStartCollecting", new MfeMachineSkuData { machineId = 43 }));

            MandatoryDownloadRequiredPopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => Lobby().FindByType<MandatoryDownloadRequiredPopup>().FirstOrDefault())) != null);
            // Closing the popup ends the flow. The collect request's task then completes within 5
            // s, with canCollect false.
            _app.Host.Run(() => popup.BfSearch<ButtonNode>("btn_close").Tap());

            Assert.True(request.Task.Wait(5000));
            Assert.False(request.Task.Result.canCollect);
        }

        [Fact]
        public void TheLastFreeSpinOfALaunchedMachineEndsItsSessionAndACloseRequestEndsTheFlow()
        {
            // Machine 13488 (whose session ends with its last free-spins round) offered, downloaded, allowed and launched.
            _app.Resolve<DynamicConfig.DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
            _server.Store("mfe/13488", "{\"id\":13488,\"name\":\"Fireflies\",\"resourceId\":13488,\"resourceVersion\":\"1\",\"isV3\":true}");
            Downloaded(13488);
            _server.Store(StatusPath, "{\"BetValue\":0,\"SlotStatus\":\"CanPlay\"}");
            // The offer is pushed only from the launch callback, after 13488's content is set up
            // in the constructor.
            Machine15.Load(_app, _server, _session, id: 13488, launch: _ => _server.Push("messaging", Offer(13488, "g-4", "READY")));

            // A spin that grants one free spin (its start popup closed), then that free spin, the last.
            foreach (var result in new[] { "\"scatter\":true,\"scatterType\":\"FREE_SPINS\",\"freeSpins\":1", "\"freeSpins\":0" })
                _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,2,6],[7,3,7],[8,4,8],[9,5,9]],\"totalBet\":100,\"winAmount\":0,\"linesCount\":20," +
                    "\"winLines\":[],\"features\":[],\"featureStates\":[],\"totalFreeSpins\":1," + result + "},\"features\":{\"jackpot\":{}}," +
                    "\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":900}}");
            // The free-spins popup is searched under the orchestrator's root view, not under
            // Lobby().
            var screen = ((SF.Common.View.ViewContext)_session.Resolve<BRITEVEX.Orchestrator.Registration.IModulesOrchestrator>().RootViewContext).View;
            _app.Host.Run(() => _bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
            StartFreeSpinsPopup start = null;
            // Only the start popup is closed. The free spin then runs on the second queued result.
            FeatureLogin.WaitUntil(() => (start = _app.Host.Run(() => FeatureLogin.Find<StartFreeSpinsPopup>(screen))) != null, 30000);
            _app.Host.Run(() => start.BackButton());

            // The machine's end-session component reports it; the flow tells the orchestrator.
            FeatureLogin.WaitUntil(() => _server.RequestsTo(StatusPath).Count == 2, 30000);
            Assert.Contains("\"slotStatus\":\"SpinningFinished\"", _server.RequestsTo(StatusPath)[1].Body);
            Assert.Contains("\"guid\":\"g-4\"", _server.RequestsTo(StatusPath)[1].Body);

            // The flow stays open after the session ends, until this close request completes it.
            _app.Host.Run(() => _bus.PublishSimple("BRITEVEX.MfeSlot", "MfeSlotCloseRequest"));
            FeatureLogin.WaitUntil(() => _flowsCompleted == 1);
        }

        /// <summary>
        /// Builds the machine record. For example, id 42 gives
        /// {"id":42,"name":"Lion","resourceId":42,"resourceVersion":"1"}. Doubled braces are
        /// literal braces in an interpolated string.
        /// </summary>
        private void StoreMachine(int id) =>
            _server.Store("mfe/" + id, $"{{\"id\":{id},\"name\":\"Lion\",\"resourceId\":{id},\"resourceVersion\":\"1\"}}");

        /// <summary>
        /// Writes an empty package file, such as game42.zip for 42, into the app's remote resources
        /// directory, so the flow finds the package present. The path is recorded for Dispose.
        /// </summary>
        private void Downloaded(int resourceId)
        {
            var directory = _app.Container.ResolveNamed<IDirectory>("RemoteResourcesDirectory");
            Directory.CreateDirectory(directory.Path);
            var package = Path.Combine(directory.Path, $"game{resourceId}.zip");
            File.WriteAllText(package, "");
            _packages.Add(package);
        }

        /// <summary>
        /// For example, Offer(42, "g-1", "READY") gives
        /// {"id":"g-1","type":"MFE","payload":{"FeatureId":1,"MachineId":42,"SlotStatus":"READY","Guid":"g-1","FeatureType":"MFE"}}.
        /// The guid serves as both the message id and the payload Guid, and it comes back in the
        /// status posts.
        /// </summary>
        private static string Offer(int machineId, string guid, string status) =>
            $"{{\"id\":\"{guid}\",\"type\":\"MFE\",\"payload\":{{\"FeatureId\":1,\"MachineId\":{machineId},\"SlotStatus\":\"{status}\",\"Guid\":\"{guid}\",\"FeatureType\":\"MFE\"}}}}";

        /// <summary>
        /// The current view of the app's observable view context. The tests call this only inside
        /// _app.Host.Run.
        /// </summary>
        private ContainerNode Lobby() => _app.Resolve<IObservableViewContext>().ViewContext.View;

        /// <summary>A "MfeSlotTryStart" request as its senders make it (machine, launch source, its additional id).</summary>
        private class TryStart : IFastSerializable
        {
            public int MachineId;
            public int LaunchSource;

            /// <summary>
            /// Keys are camel-cased: machineId, launchSource and launchSourceAdditionalId.
            /// </summary>
            public IDictionary<string, object> Serialize() => new Dictionary<string, object>
            {
                { "machineId", MachineId }, { "launchSource", LaunchSource }, { "launchSourceAdditionalId", string.Empty }
            };
        }

        /// <summary>
        /// Teardown order: subscriptions, package files, the session (disposed on the host), the
        /// app, the server, the environment variables and the temp folder. An IOException while
        /// deleting the folder is ignored, so cleanup alone cannot fail a test.
        /// </summary>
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
