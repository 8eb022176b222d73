using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Games.API.Command;
using BRITEVEX.Games.API.Command.UpdateMachines;
using BRITEVEX.Shared.GameMode;
using BRITEVEX.Games.API.Games;
using BRITEVEX.SagaJackpot.Contracts;
using BRITEVEX.SagaJackpot.View.Machine;
using BRITEVEX.SagaJackpot.View.Popup;
using BRITEVEX.Segmentation.API;
using DynamicConfig;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Server;
using SF.Common.GameState;
using SF.Common.View;
using SF.Common.View.CanvasFactory;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's saga jackpot in the started program, for a player whose features have the saga jackpot: a machine asks
    /// "BRITEVEX.Saga"/CreateSagaJackpotPanel for the jackpot panel in one of its containers: the panel controller is made
    /// for the first request, and a second is refused while it stands. An adventure room's panel locks the tiers below
    /// their bets; a wheel pushed as ready is played to its prize or jackpot win, and a wheel left unplayed is restored
    /// when 125's Saga island asks (Saga is started: the world's jackpot is Saga's world, read as the lobby's saga icon reads
    /// it; the island's asks are the tests').
    /// </summary>
    [Collection("App")]
    public sealed class SagaJackpotTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "saga-jackpot-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        private ILifetimeScope _machine;

        public SagaJackpotTests()
        {
            Machine15.WriteContent(_root);
            // The saga jackpot's pools, read when the lobby is shown: the saga world's (w1) instance with its unplayed wheel.
            _server.Store("communal_jackpot/SAGA_JP/info", "{\"jackpots\":[{\"jackpotInstanceId\":\"w1\",\"maxAvailableJackpotIndex\":2,\"activeGames\":[\"g-1\"]," +
                "\"prizePools\":[{\"jackpotIndex\":0,\"amount\":100},{\"jackpotIndex\":1,\"amount\":500},{\"jackpotIndex\":2,\"amount\":9000}]}]}");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.SagaJackpot, GameFeatureString.Saga).GetAwaiter().GetResult();
        }

        [Fact]
        public void CreatesTheJackpotPanelInTheMachinesContainerOnce()
        {
            _app.Host.Run(() =>
            {
                // From the lobby into a machine (the screen starts attached to one, Machine).
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby;
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Machine;
                var view = _app.Resolve<IObservableMachineViewContext>().ViewContext.View;
                var node = new ContainerNode(view.Game) { Id = "sagaJackpotHolder" };
                view.AddChild(node);
            });

            // The feature starts with the session; until its root controller runs, nobody answers the request.
            SagaJackpotPanelCreationResult first = null;
            FeatureLogin.WaitUntil(() => (first = RequestPanel()) != null);
            Assert.True(first.IsCreatedSuccessfully);

            Assert.False(RequestPanel().IsCreatedSuccessfully);
        }

        [Fact]
        public void AWheelReadyOnTheServerIsShownWhenTheAdventureRoomsSlotIsIdleAndPlayedOnItsButton()
        {
            // The wheel's four rings: 16, 12, 8 wedges and the jackpot's one.
            var circles = new[] { 16, 12, 8, 1 }.Select((count, circle) => "{\"circleId\":" + circle + ",\"wedges\":[" +
                string.Join(",", Enumerable.Range(0, count).Select(w => "{\"id\":" + w + ",\"type\":\"COINS\",\"winAmount\":700}")) + "]}");
            _server.Store("communal_jackpot/game/g-1", "{\"assetId\":\"\",\"circles\":[" + string.Join(",", circles) + "]}");
            _server.Store("adventures", "[{\"id\":42,\"name\":\"Island\",\"isAdventureRoom\":true}]");
            _session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.Games:MachinesService", "UpdateMachines",
                new UpdateMachinesCommandParams { MachineType = "adventures", GamesRepository = _app.Resolve<IGamesProvider>().GamesRepository })
                .GetAwaiter().GetResult();
            // An adventure room's slot is initialized in the machine, with its canvas registered as 064's slot registers it.
            var slot = _app.Host.Run(() =>
            {
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby;
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Machine;
                var context = _app.Resolve<IObservableMachineViewContext>().ViewContext;
                var layer = new ContainerNode(context.View.Game);
                context.View.AddChild(layer);
                var canvas = new CanvasFactory();
                canvas.SetContainer((int)CanvasFactoryLayer.StaticInfoHigh, layer);
                canvas.SetContainer(SlotRowTypes.Row3, new ContainerNode(context.View.Game) { Id = "row3" });
                _app.Resolve<ICanvasFactoryRegister>().RegisterFactoryWithId("SlotController", canvas);
                _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:MachinesActivity", "Initialized",
                    new SlotInitializedParams { GameId = 42, ViewContext = context });
                return (ContainerNode)context.View;
            });

            _server.Push("messaging", "{\"id\":\"m2\",\"type\":\"communal.gameReady\",\"payload\":{\"gameId\":\"g-1\"}}");
            SagaJackpotWheelMiniGamePopup wheel = null;
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated",
                    new SlotActivityContext(false, false, false, false, false, false, true)));
                return (wheel = _app.Host.Run(() => slot.FindByType<SagaJackpotWheelMiniGamePopup>().FirstOrDefault())) != null;
            });
            _server.Store("communal_jackpot/game/g-1/play", "{\"prizePools\":[],\"circles\":[" +
                string.Join(",", Enumerable.Range(0, 4).Select(c => "{\"circleId\":" + c + ",\"wedgeId\":0,\"win\":" + (c == 0 ? "true" : "false") + "}")) +
                "],\"rewardResponses\":[{\"skuId\":0,\"skuData\":{\"amount\":700}}]}");
            _app.Host.Run(() => wheel._btn.Tap());

            // The wheel turns to the won wedge and its prize is shown.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => slot.FindByType<SagaJackpotPrizeWinPopup>().FirstOrDefault()) != null);
            Assert.Single(_server.RequestsTo("communal_jackpot/game/g-1/play"));
        }

        [Fact]
        public void AWheelWonOnItsJackpotShowsTheJackpotWinWhichClosesOnCollect()
        {
            var (slot, wheel) = ShowReadyWheel(CoinsWedge, "{\"id\":0,\"type\":\"JACKPOT\",\"jackpotIndex\":2}");

            Play(wheel, 3, "\"prizePools\":[{\"jackpotIndex\":2,\"amount\":50}],\"rewardResponses\":[{\"skuId\":0,\"skuData\":{\"amount\":9000}}]");

            SagaJackpotWinJackpotPopup win = null;
            FeatureLogin.WaitUntil(() => (win = _app.Host.Run(() => slot.FindByType<SagaJackpotWinJackpotPopup>().FirstOrDefault())) != null);
            Assert.False(_app.Host.Run(() => win._unbelievableYouWin.Hidden));
            _app.Host.Run(() => win._btnCollect.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => slot.FindByType<SagaJackpotWinJackpotPopup>().FirstOrDefault()) == null);
        }

        /// <summary>The jackpot win collected with its share box ticked is shared ("BRITEVEX.Sharing"/Share) with the amount won.</summary>
        [Fact]
        public void AJackpotWinCollectedWithTheShareBoxTickedIsSharedWithItsAmount()
        {
            var (slot, wheel) = ShowReadyWheel(CoinsWedge, "{\"id\":0,\"type\":\"JACKPOT\",\"jackpotIndex\":2}");
            var shared = new System.Collections.Concurrent.ConcurrentQueue<BRITEVEX.Sharing.API.Command.ShareParams>();
            using var subscription = _app.Resolve<IEventBusService>().Subscribe<EventBus.Extensions.RemoteApi.GuidableObject<EventBus.Extensions.RemoteApi.PayloadWithFactory>>(
                "BRITEVEX.Sharing", "Share", r => shared.Enqueue((BRITEVEX.Sharing.API.Command.ShareParams)r.Payload.PayLoad));

            Play(wheel, 3, "\"prizePools\":[{\"jackpotIndex\":2,\"amount\":50}],\"rewardResponses\":[{\"skuId\":0,\"skuData\":{\"amount\":9000}}]");
            SagaJackpotWinJackpotPopup win = null;
            FeatureLogin.WaitUntil(() => (win = _app.Host.Run(() => slot.FindByType<SagaJackpotWinJackpotPopup>().FirstOrDefault())) != null);
            _app.Host.Run(() =>
            {
                win._checkBox.Tap();
                win._btnCollect.Tap();
            });

            // A share ends once the player's network's post dialog is closed, which no test does here.
            FeatureLogin.WaitUntil(() => !shared.IsEmpty);
            var sharing = Assert.IsAssignableFrom<BRITEVEX.Sharing.API.Model.Social.ISocialSharingContentProvider>(Assert.Single(shared).Sharing);
            Assert.Equal("9,000", sharing.AsSocialSharing().UrlParameters["amount"]);
        }

        [Fact]
        public void AWolfGameWonOnTheWheelIsShownAsItsPrize()
        {
            // 045 types a bundle wedge of the hero game's SKU (200002) by its hero: 2 is the wolf's.
            _server.Store("bundles", "[{\"id\":\"wolf\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"200002\",\"multiplier\":1,\"data\":{\"heroId\":2}}]}]");
            var (slot, wheel) = ShowReadyWheel("{\"id\":0,\"type\":\"BUNDLE\",\"bundleId\":\"wolf\"}", CoinsWedge);

            Play(wheel, 0, "\"prizePools\":[],\"rewardResponses\":[{\"skuId\":200002,\"skuData\":{}}]");

            SagaJackpotPrizeWinPopup prize = null;
            FeatureLogin.WaitUntil(() => (prize = _app.Host.Run(() => slot.FindByType<SagaJackpotPrizeWinPopup>().FirstOrDefault())) != null);
            Assert.Equal("wolfMiniGame", _app.Host.Run(() => prize._reward.StateMachine.ActiveState.Id));
        }

        [Fact]
        public void TheIslandsRestoringShowsTheWheelLeftUnplayed()
        {
            StoreWheel(CoinsWedge, CoinsWedge);
            var lobby = _app.Host.Run(() => (ContainerNode)_app.Resolve<IObservableMachineViewContext>().ViewContext.View);

            // As 125's Saga island does on opening: the pools read again for the world's jackpot (Saga's world read, as the
            // lobby's saga icon reads it), then the restoring started.
            ReadSagaWorld();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequestSafe<UnitSerializable>("BRITEVEX.SagaJackpot",
                "RefreshDataInPrizePoolRepository", UnitSerializable.Nothing, default)).GetAwaiter().GetResult() != null);
            // Until the pools are read, the restoring finds nothing to restore; it is started again until the wheel is asked for.
            var sinceStarted = Stopwatch.StartNew();
            var started = false;
            FeatureLogin.WaitUntil(() =>
            {
                if ((!started || sinceStarted.ElapsedMilliseconds > 1000) && !_server.RequestsTo("communal_jackpot/game/g-1").Any())
                {
                    _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishSimple("BRITEVEX.Saga", "StartSagaJackpotRestoring"));
                    started = true;
                    sinceStarted.Restart();
                }
                return _app.Host.Run(() => lobby.FindByType<SagaJackpotWheelMiniGamePopup>().Any());
            });
        }

        [Fact]
        public void AnAdventureRoomsPanelShowsThePoolsAndLocksTheTiersBelowTheirEligibleBet()
        {
            var panel = OpenAdventureRoomsPanel();
            Assert.False(string.IsNullOrEmpty(_app.Host.Run(() => panel._amountTxtGrand.TextLineRenderer.Text)));
            Assert.Contains("machineId=15", Assert.Single(_server.RequestsTo("saga_jackpot_reward_rules/rule/JACKPOT/spinInfo")).Body);

            // The machine's bet raised to 200: the minor (100) and major (150, whose first bet is 200) are played for, the grand (500) not.
            RaiseBet();
            Assert.Equal(new[] { "lockOff", "lockOff", "lockOn" },
                _app.Host.Run(() => new[] { panel._lockMinor, panel._lockMajor, panel._lockGrand }.Select(l => l.StateMachine.ActiveState.Id).ToArray()));
        }

        /// <summary>At bet 200 the grand is locked: its lock tapped shows its tooltip with the bet that plays it (500); the open
        /// minor's lock tapped shows none.</summary>
        [Fact]
        public void ALockedTiersLockTappedShowsItsTooltipWithTheBetThatPlaysIt()
        {
            var panel = OpenAdventureRoomsPanel();
            RaiseBet();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => panel._lockMinor.StateMachine.ActiveState?.Id) == "lockOff");

            _app.Host.Run(() => panel._fakeBtnLockMinor.Touch(new Monosyne.Events.UpEvent()));
            Assert.NotEqual("MinorTooltip", _app.Host.Run(() => panel._tooltipMinor.StateMachine.ActiveState?.Id));
            _app.Host.Run(() => panel._fakeBtnLockGrand.Touch(new Monosyne.Events.UpEvent()));

            Assert.Equal("GrandTooltip", _app.Host.Run(() => panel._tooltipGrand.StateMachine.ActiveState?.Id));
            Assert.Equal("500", _app.Host.Run(() => panel._txtTooltipGrand.TextRenderer.Text));
        }

        /// <summary>Another player wins the grand pool (its version moved on, pushed): the panel's ticker shows the winner's
        /// name on the grand, in its locked form at bet 200.</summary>
        [Fact]
        public void AnotherPlayersWinPushedIsShownOnThePanelsTier()
        {
            var panel = OpenAdventureRoomsPanel();
            RaiseBet();
            var repository = _session.Resolve<BRITEVEX.SagaJackpot.PrizePools.IPrizePoolRepository>();
            FeatureLogin.WaitUntil(() => repository.JackpotModel.JackpotInstanceId == "w1");

            _server.Push("messaging", "{\"id\":\"m3\",\"type\":\"communal.prizePool\",\"payload\":{\"jackpots\":[{\"jackpotInstanceId\":\"w1\"," +
                "\"prizePools\":[{\"jackpotIndex\":0,\"amount\":100},{\"jackpotIndex\":1,\"amount\":500}," +
                "{\"jackpotIndex\":2,\"amount\":300,\"lastWinnerUserId\":\"u-9\",\"lastWinnerName\":\"Ann\",\"version\":\"2\"}]}]}}");

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => panel._txtNameGrand.TextRenderer.Text) == "Ann", 10000);
            Assert.Equal("winnerLock", _app.Host.Run(() => panel._winnerAnimationGrand.StateMachine.ActiveState?.Id));
        }

        /// <summary>An adventure room (machine 15) loaded from the lobby, its bets 100, 200 and 500, with the tiers' bets of the
        /// spin info (minor 100, major 150, grand 500): the jackpot panel the machine asks for in its slot's third row.</summary>
        private SagaJackpotPanel OpenAdventureRoomsPanel()
        {
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("saga_jackpot_reward_rules/rule/JACKPOT/spinInfo", "{\"packagesForBet\":[{\"minBet\":500,\"subSkuId\":\"jp-grand\"}," +
                "{\"minBet\":100,\"subSkuId\":\"jp-minor\"},{\"minBet\":150,\"subSkuId\":\"jp-major\"}]}");
            // The world's jackpot is Saga's world.
            ReadSagaWorld();
            ListAdventureRoom();
            _machine = Machine15.Load(_app, _server, _session);

            // The machine asks for the panel in its slot's third row.
            var row = _app.Resolve<ICanvasFactoryProvider>().ResolveFactory("SlotController").ResolveContainer(SlotRowTypes.Row3);
            SagaJackpotPanel panel = null;
            FeatureLogin.WaitUntil(() => (panel = _app.Host.Run(() => row.FindByType<SagaJackpotPanel>().FirstOrDefault())) != null);
            return panel;
        }

        private const string CoinsWedge = "{\"id\":0,\"type\":\"COINS\",\"winAmount\":700}";

        /// <summary>Saga's world ("w1", the world's jackpot instance) read, as the lobby's saga icon asks for its data: 125's Saga
        /// then answers the world's jackpot with it.</summary>
        private void ReadSagaWorld()
        {
            SagaTests.StoreWorld(_server);
            FeatureLogin.WaitUntil(() => SagaTests.Request<BRITEVEX.Saga.Contracts.SagaLobbyIconParameters>(_app, "GetSagaIconData", UnitSerializable.Nothing) != null);
        }

        /// <summary>The wheel "g-1" the server holds: rings of 16, 12 and 8 coin wedges, the first ring's wedge 0 and the jackpot ring's one given.</summary>
        private void StoreWheel(string firstWedge, string jackpotWedge)
        {
            var circles = new[] { 16, 12, 8, 1 }.Select((count, circle) => "{\"circleId\":" + circle + ",\"wedges\":[" +
                string.Join(",", Enumerable.Range(0, count).Select(w => circle == 3 ? jackpotWedge : circle == 0 && w == 0 ? firstWedge :
                    "{\"id\":" + w + ",\"type\":\"COINS\",\"winAmount\":700}")) + "]}");
            _server.Store("communal_jackpot/game/g-1", "{\"assetId\":\"\",\"circles\":[" + string.Join(",", circles) + "]}");
        }

        /// <summary>The machine's bet raised to 200 on its bet manager.</summary>
        private void RaiseBet() => _app.Host.Run(() => _machine.Resolve<BRITEVEX.Machines.BetManager>().SetTotalBet(200));

        /// <summary>The lobby's games list the adventure room 15.</summary>
        private void ListAdventureRoom()
        {
            _server.Store("adventures", "[{\"id\":15,\"name\":\"Island\",\"isAdventureRoom\":true}]");
            // The lobby's read of the pools has landed before the player leaves it (leaving drops a read still under way, and
            // the machine's panel reads the world's jackpot from them).
            var repository = _session.Resolve<BRITEVEX.SagaJackpot.PrizePools.IPrizePoolRepository>();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => repository.ActiveMiniGames) != null);
            _session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.Games:MachinesService", "UpdateMachines",
                new UpdateMachinesCommandParams { MachineType = "adventures", GamesRepository = _app.Resolve<IGamesProvider>().GamesRepository })
                .GetAwaiter().GetResult();
        }

        /// <summary>
        /// From the lobby into a machine, an adventure room (15) whose slot is initialized, with its canvas registered as
        /// 064's slot registers it: the slot's view.
        /// </summary>
        private ContainerNode OpenAdventureRoomSlot()
        {
            ListAdventureRoom();
            return _app.Host.Run(() =>
            {
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Machine;
                var context = _app.Resolve<IObservableMachineViewContext>().ViewContext;
                var layer = new ContainerNode(context.View.Game);
                context.View.AddChild(layer);
                var canvas = new CanvasFactory();
                canvas.SetContainer((int)CanvasFactoryLayer.StaticInfoHigh, layer);
                canvas.SetContainer(SlotRowTypes.Row3, new ContainerNode(context.View.Game) { Id = "row3" });
                _app.Resolve<ICanvasFactoryRegister>().RegisterFactoryWithId("SlotController", canvas);
                _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:MachinesActivity", "Initialized",
                    new SlotInitializedParams { GameId = 15, ViewContext = context });
                return (ContainerNode)context.View;
            });
        }

        /// <summary>The wheel stored, pushed as ready and shown once an adventure room's slot is idle.</summary>
        private (ContainerNode Slot, SagaJackpotWheelMiniGamePopup Wheel) ShowReadyWheel(string firstWedge, string jackpotWedge)
        {
            StoreWheel(firstWedge, jackpotWedge);
            var slot = OpenAdventureRoomSlot();
            _server.Push("messaging", "{\"id\":\"m2\",\"type\":\"communal.gameReady\",\"payload\":{\"gameId\":\"g-1\"}}");
            SagaJackpotWheelMiniGamePopup wheel = null;
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated",
                    new SlotActivityContext(false, false, false, false, false, false, true)));
                return (wheel = _app.Host.Run(() => slot.FindByType<SagaJackpotWheelMiniGamePopup>().FirstOrDefault())) != null;
            });
            return (slot, wheel);
        }

        /// <summary>The wheel played on its button, the server's play stopping each ring on its wedge 0 and the given ring winning.</summary>
        private void Play(SagaJackpotWheelMiniGamePopup wheel, int winningCircle, string poolsAndRewards)
        {
            _server.Store("communal_jackpot/game/g-1/play", "{" + poolsAndRewards + ",\"circles\":[" + string.Join(",", Enumerable.Range(0, 4).Select(c =>
                "{\"circleId\":" + c + ",\"wedgeId\":0,\"win\":" + (c == winningCircle ? "true" : "false") + "}")) + "]}");
            _app.Host.Run(() => wheel._btn.Tap());
        }

        private SagaJackpotPanelCreationResult RequestPanel() => _app.Host.Run(() =>
        {
            var context = _app.Resolve<IObservableMachineViewContext>().ViewContext;
            return _app.Resolve<IEventBusService>().PublishRequestSafe<SagaJackpotPanelCreationResult>("BRITEVEX.Saga",
                "CreateSagaJackpotPanel",
                new SagaJackpotPanelData
                {
                    ViewContextId = context.Id, PanelContainerId = "sagaJackpotHolder", IsMinimizable = true,
                    Source = (byte)LockOwnerType.Machine, MachineId = 42
                });
        }).GetAwaiter().GetResult();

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
