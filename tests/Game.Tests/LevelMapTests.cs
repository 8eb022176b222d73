using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.LevelMap.API;
using BRITEVEX.LevelMap.Widget;
using BRITEVEX.Widgets.API;
using SF.Common.GameState;
using SF.Common.View.Communication;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's level map in the started program, started by its feature starter in the signed-in session of a player for
    /// whom the level map is on: its availability, as the server's claim of the player's map gives it, told on a ping;
    /// without an active map, a request to open it refused with an error.
    /// </summary>
    [Collection("App")]
    public sealed class LevelMapTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "level-map-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public LevelMapTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        private async Task EnterTheLobby(bool claimed)
        {
            _server.Store("level_map/map/claim", claimed ? "{\"active\":true}" : "{\"active\":false}");
            _session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.LevelMap);
        }

        private ContainerNode Screen => ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        private T Find<T>(string id = null) where T : AbstractNode => _app.Host.Run(() => FeatureLogin.Find<T>(Screen, id));

        private bool? PingAvailability()
        {
            bool? available = null;
            var bus = _session.Resolve<IEventBusService>();
            using var subscription = bus.Subscribe<bool>("LevelMap", "LevelMapAvailabilityChanged", a => available = a);
            _app.Host.Run(() => bus.PublishSimple("LevelMap", "PingLevelMapAvailability"));
            return available;
        }

        [Fact]
        public async Task APingTellsTheMapAvailableOnceTheServerClaimsIt()
        {
            await EnterTheLobby(claimed: true);
            FeatureLogin.WaitUntil(() => _server.RequestsTo("level_map/map/claim").Count > 0);

            FeatureLogin.WaitUntil(() => PingAvailability() == true);
        }

        [Fact]
        public async Task WithoutAnActiveMapOpeningItShowsAnErrorAndAPingTellsItUnavailable()
        {
            await EnterTheLobby(claimed: false);
            FeatureLogin.WaitUntil(() => _server.RequestsTo("level_map/map/claim").Count > 0);

            _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("LevelMap", "OpenLevelMap", LevelMapOpenSource.LobbyIcon));

            FeatureLogin.WaitUntil(() => Find<GenericErrorPopup>() != null);
            Assert.Empty(_server.RequestsTo("level_map/map"));
            Assert.False(PingAvailability());
        }

        [Fact]
        public async Task TheLobbyIconOpensThePlayersMapWithItsLevelsAndMilestones()
        {
            _server.Store("level_map/map", "{\"progress\":3,\"prevShownLevel\":3,\"stepsCount\":10,\"restored\":false,\"milestones\":[" +
                "{\"level\":5,\"status\":\"locked\",\"rewardId\":\"r-5\",\"rewardType\":\"coins\"}]}");
            // The popup's art places the road's curve (its points P0-P3) across the screen.
            File.WriteAllText(Path.Combine(_root, "LevelMap/Popups/sceneLevelMapPopup@.object"), "levelMapPopup/P0@-100,0\nlevelMapPopup/P1@300,0\nlevelMapPopup/P2@600,0\nlevelMapPopup/P3@1000,0");
            await EnterTheLobby(claimed: true);
            FeatureLogin.WaitUntil(() => PingAvailability() == true);

            _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("LevelMap", "OpenLevelMap", LevelMapOpenSource.LobbyIcon));

            FeatureLogin.WaitUntil(() => Find<BRITEVEX.LevelMap.MapPopup.View.LevelMapPopup>() != null);
            Assert.Single(_server.RequestsTo("level_map/map"));
        }

        [Fact]
        public async Task TheLobbysWidgetAskedForShowsTheNextMilestonesLevel()
        {
            _server.Store("level_map/widget/progress", "{\"nextRewardType\":\"double_xp\",\"nextMilestoneLevel\":5,\"barProgress\":40}");
            await EnterTheLobby(claimed: true);
            FeatureLogin.WaitUntil(() => PingAvailability() == true);

            ShowTheLobbysWidget(registered =>
                registered.TryPeek(out var view) && _app.Host.Run(() => ((LevelMapWidgetView)view)._txtLevel.TextRenderer.Text) == "5");
        }

        [Fact]
        public async Task AWidgetSetUpWithItsBarAlreadyFullOpensTheMapAsRestoring()
        {
            _server.Store("level_map/widget/progress", "{\"nextRewardType\":\"double_xp\",\"nextMilestoneLevel\":5,\"barProgress\":100}");
            await EnterTheLobby(claimed: true);
            FeatureLogin.WaitUntil(() => PingAvailability() == true);
            var sources = new System.Collections.Concurrent.ConcurrentQueue<LevelMapOpenSource>();
            using var subscription = _session.Resolve<IEventBusService>().Subscribe<LevelMapOpenSource>("LevelMap", "OpenLevelMap", sources.Enqueue);

            ShowTheLobbysWidget(_ => !sources.IsEmpty);
            Assert.Equal(LevelMapOpenSource.Restoring, sources.First());
        }

        /// <summary>
        /// The lobby is shown (again, until the map's lobby flows ask for the progress) and its widget host asks for the
        /// widgets (again, until one is registered), until <paramref name="shown"/> holds of the widgets registered.
        /// </summary>
        private void ShowTheLobbysWidget(Func<System.Collections.Concurrent.ConcurrentQueue<object>, bool> shown)
        {
            var registered = new System.Collections.Concurrent.ConcurrentQueue<object>();
            var registrator = new Registrator(registered);
            FeatureLogin.WaitUntil(() =>
            {
                if (!_server.RequestsTo("level_map/widget/progress").Any())
                    _app.Host.Run(() =>
                    {
                        _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Resume;
                        _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby;
                    });
                if (registered.IsEmpty)
                    _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("Widgets", "GetWidgetContent", new GetWidgetRequest(
                        _app.Resolve<IObservableViewContext>().ViewContext, registrator, new[] { WidgetType.LevelMap }, WidgetFlow.MAIN, 0)));
                System.Threading.Thread.Sleep(1000);
                return shown(registered);
            }, 30000);
        }

        private sealed class Registrator(System.Collections.Concurrent.ConcurrentQueue<object> registered) : IWidgetRegistrator
        {
            public void RegisterWidget<TModel, TView>(TView view, TModel model) where TModel : WidgetModelBase where TView : WidgetViewBase<TModel> =>
                registered.Enqueue(view);

            public void UnregisterWidget(WidgetModelBase model)
            {
            }
        }

        /// <summary>
        /// Opens the map of a player on an active milestone of the reward type given (the milestone's and the collect's
        /// rewards as the server gives them) and gives the popup the engine's frames (100 ms each), after the scene's mark
        /// that starts the milestone's animation, until <paramref name="shown"/> holds.
        /// </summary>
        private async Task<BRITEVEX.LevelMap.MapPopup.View.LevelMapPopup> OpenTheMapOnItsMilestone(int level, string rewardType, string rewards,
            string collected, Func<bool> shown)
        {
            var milestone = "{\"level\":" + level + ",\"status\":\"active\",\"rewardId\":\"r-5\",\"rewardType\":\"" + rewardType + "\"";
            _server.Store("level_map/map", "{\"progress\":" + level + ",\"prevShownLevel\":" + level + ",\"stepsCount\":10,\"restored\":false,\"milestones\":[" + milestone + "}]}");
            _server.Store("level_map/map/milestone/" + level, milestone + ",\"rewards\":" + rewards + "}");
            _server.Store("level_map/map/milestone/collect", "{\"rewardId\":\"r-5\",\"rewards\":" + collected + "}");
            File.WriteAllText(Path.Combine(_root, "LevelMap/Popups/sceneLevelMapPopup@.object"), "levelMapPopup/P0@-100,0\nlevelMapPopup/P1@300,0\nlevelMapPopup/P2@600,0\nlevelMapPopup/P3@1000,0");
            await EnterTheLobby(claimed: true);
            FeatureLogin.WaitUntil(() => PingAvailability() == true);
            _session.Resolve<BRITEVEX.LevelMap.Settings.ILevelMapSettings>().IsOnBoardingTutorialShown.Value = true;

            _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("LevelMap", "OpenLevelMap", LevelMapOpenSource.LobbyIcon));
            FeatureLogin.WaitUntil(() => Find<BRITEVEX.LevelMap.MapPopup.View.LevelMapPopup>() != null);
            var popup = Find<BRITEVEX.LevelMap.MapPopup.View.LevelMapPopup>();
            _app.Host.Run(() => SF.Common.UI.EventFilter.SceneEvents.Raise(popup._levelMapPopup, "startMilestoneAnimation"));
            var time = new Monosyne.GameTime();
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => { time.Advance(100); popup.Update(time, null, (Monosyne.Models.AbstractModel[])null); });
                return shown();
            });
            return popup;
        }

        private const string Coins = "[{\"skuId\":0,\"skuData\":{\"amount\":5000}}]";

        /// <summary>
        /// The map opened on an active milestone: once its levels show, the engine's frames run the avatar's jump to it,
        /// which activates the milestone; its popup's collect button collects the reward on the server.
        /// </summary>
        [Fact]
        public async Task TheAvatarsJumpToAnActiveMilestoneOpensItsPopupWhoseCollectCollectsItsReward()
        {
            await OpenTheMapOnItsMilestone(5, "double_xp", "[]", "[]",
                () => Find<BRITEVEX.LevelMap.NewFeature.View.LevelMapNewFeaturePopupView>() != null);
            _app.Host.Run(() => Find<BRITEVEX.LevelMap.NewFeature.View.LevelMapNewFeaturePopupView>()._btnCollect.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("level_map/map/milestone/collect").Count > 0);
            Assert.Contains("r-5", Uri.UnescapeDataString(_server.RequestsTo("level_map/map/milestone/collect")[0].Body));
        }

        /// <summary>A surprise gift milestone: its popup's unbox button collects the gift and shows the coins it held.</summary>
        [Fact]
        public async Task ASurpriseGiftMilestonesGiftIsUnboxedAndShowsItsCoins()
        {
            await OpenTheMapOnItsMilestone(5, "surprise_gift", "[]", Coins,
                () => Find<BRITEVEX.LevelMap.SurpriseGift.View.LevelMapSurpriseGiftPopup>() != null);
            _app.Host.Run(() => Find<BRITEVEX.LevelMap.SurpriseGift.View.LevelMapSurpriseGiftPopup>()._btnCollectSurprise.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
                Find<BRITEVEX.LevelMap.SurpriseGift.View.LevelMapSurpriseGiftPopup>()?._leftRewardtxtCoins.TextRenderer.Text) == "5K");
            Assert.Single(_server.RequestsTo("level_map/map/milestone/collect"));
        }

        /// <summary>An open-machines milestone: its popup's collect collects the reward and takes the player to the lobby, on its first machine.</summary>
        [Fact]
        public async Task AnOpenMachinesMilestonesCollectTakesThePlayerToTheLobbyOnItsFirstMachine()
        {
            const string machines = "[{\"skuId\":200028,\"skuData\":{\"machines\":[7,9]}}]";
            await OpenTheMapOnItsMilestone(5, "open_machines", machines, machines,
                () => Find<BRITEVEX.LevelMap.OpenMachines.View.LevelMapOpenMachinesPopup>() != null);
            int target = 0;
            using var subscription = _session.Resolve<IEventBusService>().SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "BackToLobby",
                () => target = _session.Resolve<BRITEVEX.LevelMap.Repository.ILevelMapRepository>().TargetMachineId);

            _app.Host.Run(() => Find<BRITEVEX.LevelMap.OpenMachines.View.LevelMapOpenMachinesPopup>()._btnCollect.Tap());

            FeatureLogin.WaitUntil(() => target == 7);
        }

        /// <summary>
        /// The last level reached: the map shows its finish with the final coins, whose collect collects them, flies them
        /// (the coin-fly animation stand-in started with the program ends it at once) and hides the finish.
        /// </summary>
        [Fact]
        public async Task TheFinishedMapsCollectCollectsTheFinalCoinsAndHidesTheFinish()
        {
            // The avatar's jump to the last level plays the finish's animation.
            await OpenTheMapOnItsMilestone(10, "finish_map", Coins, Coins, () => _app.Host.Run(() =>
                FeatureLogin.Find<BRITEVEX.LevelMap.MapPopup.View.LevelMapFinishView>(Screen)?._finishMap.IsInState("showAnim") == true));
            var finish = Find<BRITEVEX.LevelMap.MapPopup.View.LevelMapFinishView>();
            Assert.Equal("5,000", _app.Host.Run(() => finish._txtHereAre.TextRenderer.Text));

            _app.Host.Run(() => finish._btnCollect.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => finish._finishMap.IsInState("hide")));
            Assert.Single(_server.RequestsTo("level_map/map/milestone/collect"));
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
