using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.AdventuresJackpot.Contracts;
using BRITEVEX.AdventuresJackpot.PrizePools;
using BRITEVEX.AdventuresJackpot.View.Machine;
using BRITEVEX.AdventuresJackpot.View.Popup;
using BRITEVEX.Contracts.Property;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.Games.API.Command;
using BRITEVEX.Games.API.Command.UpdateMachines;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.GameMode;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Server;
using SF.Common.View;
using SF.Common.View.CanvasFactory;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 025's adventures jackpot in the started program, for a player whose features have it: its starter's root controller
    /// reads the "QUEST_JP" jackpot's prize pools from the server into the prize pool repository, and puts the jackpot
    /// panel on an adventure room's slot screen when the machine is initialized; a jackpot wheel the server pushes as ready
    /// is shown once the slot is idle and played on its button. The adventure's chapter data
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
        private IDisposable _chapterData;

        public AdventuresTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.AdventuresJackpot");
            _server.Store("communal_jackpot/QUEST_JP/info", "{\"jackpots\":[{\"jackpotInstanceId\":\"m-1\",\"maxAvailableJackpotIndex\":2," +
                "\"activeGames\":[\"g-1\"],\"prizePools\":[{\"jackpotIndex\":0,\"amount\":100},{\"jackpotIndex\":1,\"amount\":500}," +
                "{\"jackpotIndex\":2,\"amount\":9000}]}]}");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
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
            // The wheel's four rings: 16, 12, 8 wedges and the jackpot's one.
            var circles = new[] { 16, 12, 8, 1 }.Select((count, circle) => "{\"circleId\":" + circle + ",\"wedges\":[" +
                string.Join(",", Enumerable.Range(0, count).Select(w => "{\"id\":" + w + ",\"type\":\"COINS\",\"winAmount\":700}")) + "]}");
            _server.Store("communal_jackpot/game/g-1", "{\"assetId\":\"\",\"circles\":[" + string.Join(",", circles) + "]}");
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
