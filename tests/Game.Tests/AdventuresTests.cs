using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.AdventuresJackpot;
using BRITEVEX.AdventuresJackpot.API.Command;
using BRITEVEX.AdventuresJackpot.API.Enum;
using BRITEVEX.AdventuresJackpot.Contracts;
using BRITEVEX.AdventuresJackpot.PrizePools;
using BRITEVEX.AdventuresJackpot.View.Machine;
using BRITEVEX.AdventuresJackpot.View.Popup;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Property;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.Games.API.Command;
using BRITEVEX.Games.API.Command.UpdateMachines;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.GameMode;
using DynamicConfig;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Server;
using SF.Common.View;
using SF.Common.Time;
using SF.Common.View.CanvasFactory;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 025's adventures jackpot in the started program, for a player whose features have it: its starter's root controller
    /// reads the "QUEST_JP" jackpot's prize pools from the server into the prize pool repository, and puts the jackpot
    /// panel on an adventure room's slot screen when the machine is initialized; a jackpot wheel the server pushes as ready
    /// is shown once the slot is idle and played on its button, its jackpot win or prize shown (a ballinko prize played on
    /// 125's Pachinko); pushed pools reach the panel, and old pools are read again. The adventure's chapter data
    /// ("BRITEVEX.Adventures"/GetAdventuresData) and the adventure rooms' list come from 125's Adventures, which is not in
    /// the build: the test answers and asks them as it would.
    /// </summary>
    [Collection("App")]
    public sealed class AdventuresTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "adventures-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        private readonly DeviceClock _clock = new DeviceClock();
        private IDisposable _chapterData;

        public AdventuresTests()
        {
            _server.Store("communal_jackpot/QUEST_JP/info", "{\"jackpots\":[{\"jackpotInstanceId\":\"m-1\",\"maxAvailableJackpotIndex\":2," +
                "\"activeGames\":[\"g-1\"],\"prizePools\":[{\"jackpotIndex\":0,\"amount\":100},{\"jackpotIndex\":1,\"amount\":500}," +
                "{\"jackpotIndex\":2,\"amount\":9000}]}]}");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start(beforeStart: b => b.RegisterInstance(_clock).As<IDateTimeService>());
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.AdventuresJackpot).GetAwaiter().GetResult();
        }

        [Fact]
        public void TheJackpotsPrizePoolsAreReadFromTheServerAtTheStart()
        {
            var repository = _session.Resolve<IPrizePoolRepository>();

            // The instance is made active as the jackpot's panel and wheel make it; its pools come when the server answers.
            _app.Host.Run(() => repository.ActivateJackpotInstance("m-1"));

            FeatureLogin.WaitUntil(() => repository.JackpotModel.JackpotInstanceId == "m-1");
            Assert.Single(_server.RequestsTo("communal_jackpot/QUEST_JP/info"));
            Assert.Equal(9000d, repository.JackpotModel.PrizePools[2].Amount);
            Assert.True(repository.IsRestoringNeeded);
        }

        [Fact]
        public void APoolsTickerJustPastAMinuteGoesOnFromItsValueAtTheMinute()
        {
            // A minute brings a pool that starts at half of its 1000 goal to 750; 0.3 ms later it has barely moved on.
            Assert.InRange(PrizePoolsMathHelper.GetApproximatedTickerValue(60000.3, 1000, 0.5), 750d, 751d);
        }

        [Fact]
        public void AnAdventureRoomsSlotGetsTheJackpotPanelWithItsPools()
        {
            var slot = OpenAdventureRoomSlot();

            AdventuresJackpotPanel panel = null;
            FeatureLogin.WaitUntil(() => (panel = _app.Host.Run(() => slot.FindByType<AdventuresJackpotPanel>().FirstOrDefault())) != null);
            Assert.Equal("m-1", _session.Resolve<IPrizePoolRepository>().JackpotModel.JackpotInstanceId);
            Assert.False(string.IsNullOrEmpty(_app.Host.Run(() => panel._amountTxtGrand.TextLineRenderer.Text)));
        }

        [Fact]
        public void AWheelReadyOnTheServerIsShownWhenTheSlotIsIdleAndPlayedOnItsButton()
        {
            StoreWheel(CoinsWedge, CoinsWedge);
            var slot = OpenAdventureRoomSlot();

            _server.Push("messaging", "{\"id\":\"m2\",\"type\":\"communal.gameReady\",\"payload\":{\"gameId\":\"g-1\"}}");
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated",
                new SlotActivityContext(false, false, false, false, false, false, true)));

            AdventuresJackpotWheelMiniGamePopup wheel = null;
            FeatureLogin.WaitUntil(() => (wheel = _app.Host.Run(() => slot.FindByType<AdventuresJackpotWheelMiniGamePopup>().FirstOrDefault())) != null);
            _server.Store("communal_jackpot/game/g-1/play", "{\"prizePools\":[],\"circles\":[" +
                string.Join(",", Enumerable.Range(0, 4).Select(c => "{\"circleId\":" + c + ",\"wedgeId\":0,\"win\":" + (c == 0 ? "true" : "false") + "}")) +
                "],\"rewardResponses\":[{\"skuId\":0,\"skuData\":{\"amount\":700}}]}");
            _app.Host.Run(() => wheel._btn.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("communal_jackpot/game/g-1/play").Count == 1);
            Assert.True(_app.Host.Run(() => wheel._btn.Hidden));
            // The wheel turns to the won wedge and its prize is shown.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => slot.FindByType<AdventuresJackpotPrizeWinPopup>().FirstOrDefault()) != null);
        }

        [Fact]
        public void PushedPoolsAreShownOnThePanelWithTheirWinnerAndReadAgainOnceOld()
        {
            var slot = OpenAdventureRoomSlot();
            AdventuresJackpotPanel panel = null;
            FeatureLogin.WaitUntil(() => (panel = _app.Host.Run(() => slot.FindByType<AdventuresJackpotPanel>().FirstOrDefault())) != null);
            var repository = _session.Resolve<IPrizePoolRepository>();
            FeatureLogin.WaitUntil(() => repository.JackpotModel.JackpotInstanceId == "m-1");

            // Another player won the grand pool (its version moved on), and the server gives no name.
            _server.Push("messaging", "{\"id\":\"m3\",\"type\":\"communal.prizePool\",\"payload\":{\"jackpots\":[{\"jackpotInstanceId\":\"m-1\"," +
                "\"prizePools\":[{\"jackpotIndex\":0,\"amount\":100},{\"jackpotIndex\":1,\"amount\":500}," +
                "{\"jackpotIndex\":2,\"amount\":300,\"lastWinnerUserId\":\"u-9\",\"version\":\"2\"}]}]}}");

            FeatureLogin.WaitUntil(() => repository.JackpotModel.PrizePools[2].Amount == 300d);
            Assert.Equal(9000d, repository.JackpotModel.PrizePools[2].OldAmount);
            // The panel's ticker shows the winner, under one of the feature's own names.
            string winner = null;
            FeatureLogin.WaitUntil(() => !string.IsNullOrEmpty(winner = _app.Host.Run(() => panel._txtNameGrand.TextRenderer.Text)));
            Assert.Contains(winner, Enumerable.Range(0, AdventuresJackpotFakeWinnerNames.NamesLength).Select(AdventuresJackpotFakeWinnerNames.GetRandomWinnerName));

            // The device's clock past the pools' 150 seconds: the ticker finds them old and they are read again.
            _clock.Ahead = TimeSpan.FromSeconds(151);
            FeatureLogin.WaitUntil(() => _server.RequestsTo("communal_jackpot/QUEST_JP/info").Count == 2);
        }

        [Fact]
        public void AWheelWonOnItsJackpotShowsTheJackpotWinWithThePoolsNewAmountAndIsCollected()
        {
            var (slot, wheel) = ShowReadyWheel(CoinsWedge, "{\"id\":0,\"type\":\"JACKPOT\",\"jackpotIndex\":1}");

            Play(wheel, 3, "\"prizePools\":[{\"jackpotIndex\":1,\"amount\":50}],\"rewardResponses\":[{\"skuId\":0,\"skuData\":{\"amount\":500}}]");

            AdventuresJackpotWinJackpotPopup win = null;
            FeatureLogin.WaitUntil(() => (win = _app.Host.Run(() => slot.FindByType<AdventuresJackpotWinJackpotPopup>().FirstOrDefault())) != null);
            Assert.Equal("major", _app.Host.Run(() => win._centerJackpot.StateMachine.ActiveState.Id));
            // The won pool goes on from the amount the server gives, counted from the one it had.
            var major = _session.Resolve<IPrizePoolRepository>().JackpotModel.PrizePools[1];
            Assert.Equal((500d, 50d), (major.OldAmount, major.Amount));

            _app.Host.Run(() => win._btnCollect.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => slot.FindByType<AdventuresJackpotWheelMiniGamePopup>().FirstOrDefault()) == null);
        }

        /// <summary>The jackpot win collected with its share box ticked is shared ("BRITEVEX.Sharing"/Share) with the amount won.</summary>
        [Fact]
        public void AJackpotWinCollectedWithTheShareBoxTickedIsSharedWithItsAmount()
        {
            var (slot, wheel) = ShowReadyWheel(CoinsWedge, "{\"id\":0,\"type\":\"JACKPOT\",\"jackpotIndex\":1}");
            var shared = new System.Collections.Concurrent.ConcurrentQueue<BRITEVEX.Sharing.API.Command.ShareParams>();
            using var subscription = _app.Resolve<IEventBusService>().Subscribe<EventBus.Extensions.RemoteApi.GuidableObject<EventBus.Extensions.RemoteApi.PayloadWithFactory>>(
                "BRITEVEX.Sharing", "Share", r => shared.Enqueue((BRITEVEX.Sharing.API.Command.ShareParams)r.Payload.PayLoad));

            Play(wheel, 3, "\"prizePools\":[{\"jackpotIndex\":1,\"amount\":50}],\"rewardResponses\":[{\"skuId\":0,\"skuData\":{\"amount\":500}}]");
            AdventuresJackpotWinJackpotPopup win = null;
            FeatureLogin.WaitUntil(() => (win = _app.Host.Run(() => slot.FindByType<AdventuresJackpotWinJackpotPopup>().FirstOrDefault())) != null);
            _app.Host.Run(() =>
            {
                win._checkBox.Tap();
                win._btnCollect.Tap();
            });

            // A share ends once the player's network's post dialog is closed, which no test does here.
            FeatureLogin.WaitUntil(() => !shared.IsEmpty);
            var sharing = Assert.IsAssignableFrom<BRITEVEX.Sharing.API.Model.Social.ISocialSharingContentProvider>(Assert.Single(shared).Sharing);
            Assert.Equal("500", sharing.AsSocialSharing().UrlParameters["amount"]);
        }

        [Fact]
        public void ABallinkoPrizeIsPlayedOnItsPachinkoBoardOnceCollected()
        {
            _server.Store("bundles", "[{\"id\":\"heat\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"146\",\"multiplier\":1,\"data\":{\"boardId\":\"pachinko-heat\"}}]}]");
            var (slot, wheel) = ShowReadyWheel("{\"id\":0,\"type\":\"BUNDLE\",\"bundleId\":\"heat\"}", CoinsWedge);

            Play(wheel, 0, "\"prizePools\":[],\"rewardResponses\":[{\"skuId\":146,\"skuData\":{\"boardId\":\"b-7\"}}]");

            AdventuresJackpotPrizeWinPopup prize = null;
            FeatureLogin.WaitUntil(() => (prize = _app.Host.Run(() => slot.FindByType<AdventuresJackpotPrizeWinPopup>().FirstOrDefault())) != null);
            Assert.Equal("ballinkoHeat", _app.Host.Run(() => prize._reward.StateMachine.ActiveState.Id));
            _app.Host.Run(() => prize._btnCollect.Tap());

            // 125's Pachinko plays the won board: its round is asked for at the server.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("pachinko/start").Any());
            var start = Assert.Single(_server.RequestsTo("pachinko/start"));
            Assert.Contains("boardId=b-7", start.Body + start.Query);
        }

        /// <summary>Restoring, as the adventure's map runs it once settled, plays the wheel the jackpot's instance still holds.</summary>
        [Fact]
        public void RestoringPlaysTheInstancesUnplayedWheelAndReportsItRestored()
        {
            StoreWheel(CoinsWedge, CoinsWedge);
            var slot = OpenAdventureRoomSlot();
            var repository = _session.Resolve<IPrizePoolRepository>();
            FeatureLogin.WaitUntil(() => repository.JackpotModel.JackpotInstanceId == "m-1");
            SF.Common.Controllers.Infra.ControllerBase root = null;
            FeatureLogin.WaitUntil(() => (root = _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("AdventuresJackpotRootController"))) != null);

            var restoring = _app.Host.Run(() => _session.Resolve<ICommandFactory>().Get<IAdventuresJackpotMiniGameRestoringCommand>()
                .Execute(root, 0, System.Threading.CancellationToken.None));
            AdventuresJackpotWheelMiniGamePopup wheel = null;
            FeatureLogin.WaitUntil(() => (wheel = _app.Host.Run(() => slot.FindByType<AdventuresJackpotWheelMiniGamePopup>().FirstOrDefault())) != null);
            Play(wheel, 0, "\"prizePools\":[],\"rewardResponses\":[{\"skuId\":0,\"skuData\":{\"amount\":700}}]");
            AdventuresJackpotPrizeWinPopup prize = null;
            FeatureLogin.WaitUntil(() => (prize = _app.Host.Run(() => slot.FindByType<AdventuresJackpotPrizeWinPopup>().FirstOrDefault())) != null);
            _app.Host.Run(() => prize._btnCollect.Tap());

            Assert.True(restoring.Wait(TimeSpan.FromSeconds(15)));
            Assert.Equal(RestoringResult.Success, restoring.Result);
        }

        private const string CoinsWedge = "{\"id\":0,\"type\":\"COINS\",\"winAmount\":700}";

        /// <summary>
        /// The wheel StoreWheel stores pushed as ready, and shown once the adventure room's slot is idle and its pools are read.
        /// </summary>
        private (ContainerNode Slot, AdventuresJackpotWheelMiniGamePopup Wheel) ShowReadyWheel(string firstWedge, string jackpotWedge)
        {
            StoreWheel(firstWedge, jackpotWedge);
            var slot = OpenAdventureRoomSlot();
            var repository = _session.Resolve<IPrizePoolRepository>();
            FeatureLogin.WaitUntil(() => repository.JackpotModel.JackpotInstanceId == "m-1");

            _server.Push("messaging", "{\"id\":\"m2\",\"type\":\"communal.gameReady\",\"payload\":{\"gameId\":\"g-1\"}}");
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated",
                new SlotActivityContext(false, false, false, false, false, false, true)));
            AdventuresJackpotWheelMiniGamePopup wheel = null;
            FeatureLogin.WaitUntil(() => (wheel = _app.Host.Run(() => slot.FindByType<AdventuresJackpotWheelMiniGamePopup>().FirstOrDefault())) != null);
            return (slot, wheel);
        }

        /// <summary>The wheel "g-1" the server holds: rings of 16, 12 and 8 coin wedges, the first ring's wedge 0 and the jackpot ring's one given.</summary>
        private void StoreWheel(string firstWedge, string jackpotWedge)
        {
            var circles = new[] { 16, 12, 8, 1 }.Select((count, circle) => "{\"circleId\":" + circle + ",\"wedges\":[" +
                string.Join(",", Enumerable.Range(0, count).Select(w => circle == 3 ? jackpotWedge : circle == 0 && w == 0 ? firstWedge :
                    "{\"id\":" + w + ",\"type\":\"COINS\",\"winAmount\":700}")) + "]}");
            _server.Store("communal_jackpot/game/g-1", "{\"assetId\":\"\",\"circles\":[" + string.Join(",", circles) + "]}");
        }

        /// <summary>The wheel played on its button, the server's play stopping each ring on its wedge 0 and the given ring winning.</summary>
        private void Play(AdventuresJackpotWheelMiniGamePopup wheel, int winningCircle, string poolsAndRewards)
        {
            _server.Store("communal_jackpot/game/g-1/play", "{" + poolsAndRewards + ",\"circles\":[" + string.Join(",", Enumerable.Range(0, 4).Select(c =>
                "{\"circleId\":" + c + ",\"wedgeId\":0,\"win\":" + (c == winningCircle ? "true" : "false") + "}")) + "]}");
            _app.Host.Run(() => wheel._btn.Tap());
        }

        /// <summary>The device's clock, which a test moves on.</summary>
        private sealed class DeviceClock : IDateTimeService
        {
            public TimeSpan Ahead;

            public DateTime UtcNow() => DateTime.UtcNow + Ahead;
        }

        /// <summary>
        /// The adventure rooms' list fetched and the chapter's data answered as 125's Adventures does them, then an
        /// adventure room's slot initialized, with its canvas registered as 064's slot registers it: the slot's view.
        /// </summary>
        private ContainerNode OpenAdventureRoomSlot()
        {
            _server.Store("adventures", "[{\"id\":42,\"name\":\"Island\",\"isAdventureRoom\":true}]");
            _session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.Games:MachinesService", "UpdateMachines",
                new UpdateMachinesCommandParams { MachineType = "adventures", GamesRepository = _app.Resolve<IGamesProvider>().GamesRepository })
                .GetAwaiter().GetResult();
            return _app.Host.Run(() =>
            {
                _chapterData = _app.Resolve<IEventBusService>().SubscribeRequest<UnitSerializable, AdventuresSelectedChapterData>("BRITEVEX.Adventures",
                    "GetAdventuresData", (_, __) => System.Threading.Tasks.Task.FromResult(
                        new AdventuresSelectedChapterData { SelectedDifficulty = 3, MissionUid = "m-1" }));
                var slot = _app.Resolve<IObservableMachineViewContext>().ViewContext;
                var layer = new ContainerNode(slot.View.Game);
                slot.View.AddChild(layer);
                var canvas = new CanvasFactory();
                canvas.SetContainer((int)CanvasFactoryLayer.StaticInfoHigh, layer);
                _app.Resolve<ICanvasFactoryRegister>().RegisterFactoryWithId("SlotController", canvas);
                _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:MachinesActivity", "Initialized",
                    new SlotInitializedParams { GameId = 42, ViewContext = slot });
                return (ContainerNode)slot.View;
            });
        }

        public void Dispose()
        {
            _app.Host.Run(() =>
            {
                _chapterData?.Dispose();
                _session.Dispose();
            });
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
