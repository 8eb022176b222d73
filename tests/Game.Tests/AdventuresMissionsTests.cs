using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Adventures.Controller;
using BRITEVEX.Adventures.Service;
using BRITEVEX.Adventures.View.Machine;
using BRITEVEX.Adventures.View.Popups;
using BRITEVEX.Widgets.API;
using BRITEVEX.AdventuresJackpot.Contracts;
using BRITEVEX.AdventuresJackpot.View.Popup;
using BRITEVEX.Contracts.Arena;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using BRITEVEX.Components.Html;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCards.API.Commands.Params;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Games.API.Command.LaunchGame;
using BRITEVEX.Games.API.Model;
using EventBus.Extensions.RemoteApi;
using EventBus.Extensions.Commands;
using Monosyne.Scene.V3;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's Adventures in the started program, for a player whose segments have the adventures: the lobby's missions and
    /// the active mission's map read from the server (its machine step's machine fetched with the adventure rooms), its
    /// step proceeded, the chapter data 025's jackpot asks for answered from them, and the map opened from the bus by the
    /// arena's adventures component (for a mission not started, after its difficulty is chosen); an adventure room's left panel showing the machine step's progress and completion, the
    /// info screen, and 025's unplayed wheel resumed once the map has settled.
    /// </summary>
    [Collection("App")]
    public sealed class AdventuresMissionsTests : IDisposable
    {
        private const string Missions = "[{\"id\":5,\"typeId\":1,\"name\":\"Island\",\"timeToFinish\":3600,\"started\":true," +
            "\"prevChapterMissionId\":-1,\"priority\":1,\"data\":{\"description\":\"Win\"},\"missionUid\":\"m-1\",\"chapterId\":2}]";

        private const string Map = "{\"id\":5,\"name\":\"Island\",\"timeToFinish\":3600,\"timeTotal\":7200,\"missionUid\":\"m-1\"," +
            "\"chapterId\":2,\"priority\":3,\"status\":\"Active\",\"powerUp\":{\"durationSec\":600,\"multiplier\":2}," +
            "\"currentStep\":{\"id\":11,\"status\":\"Current\",\"achievements\":[{\"ruleId\":7,\"targetValue\":10}]},\"steps\":[" +
            "{\"id\":11,\"position\":1,\"type\":\"machine\",\"data\":{\"machineId\":15}}," +
            "{\"id\":12,\"position\":2,\"type\":\"premiumSale\",\"data\":{\"rewards\":[{\"skuId\":\"SicBo\",\"data\":{\"gameOwner\":\"q\",\"chipsAmount\":3}}]}}," +
            "{\"id\":13,\"position\":3,\"type\":\"GatsbyPackage\",\"data\":{\"rewards\":[{\"skuId\":\"Coins\",\"data\":{\"coinsAmount\":2000,\"coinsLabel\":\"2K\"}}]}}]}";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "adventures-missions-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public AdventuresMissionsTests()
        {
            Machine15.WriteContent(_root);
            _server.Store("adventures/missions", Missions);
            _server.Store("adventures/missions/5", Map);
            _server.Store("adventures", "[{\"id\":15,\"name\":\"Island\",\"isAdventureRoom\":true}]");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // The cards feature (123's SlotoCards) is not in the build: the card packs of the map's rewards are described here, as it would.
            _app = TestApp.Start(beforeStart: b =>
            {
                b.RegisterType<SlotoCardsStandInBinder>().As<IEventBusCommandsBinder>().SingleInstance();
                b.RegisterType<PackagesInfoCommand>().As<IEventBusCommand>().AsSelf();
            });
            // 025's jackpot is on too; its "QUEST_JP" jackpot has the mission's instance, with a wheel left unplayed.
            _server.Store("communal_jackpot/QUEST_JP/info", "{\"jackpots\":[{\"jackpotInstanceId\":\"m-1\",\"maxAvailableJackpotIndex\":2," +
                "\"activeGames\":[\"g-1\"],\"prizePools\":[{\"jackpotIndex\":0,\"amount\":100},{\"jackpotIndex\":1,\"amount\":500}," +
                "{\"jackpotIndex\":2,\"amount\":9000}]}]}");
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.Adventures, GameFeature.Adventures2019, GameFeature.AdventurePanel },
                GameFeatureString.AdventuresJackpot).GetAwaiter().GetResult();
        }

        [Fact]
        public void TheActiveMissionsMapIsReadAndItsStepProceeded()
        {
            _server.Store("adventures/missions/5/proceed", "{\"rewardResults\":[{\"skuId\":\"SicBo\",\"result\":\"g-7\"}]}");
            var service = _session.Resolve<IAdventuresService>();

            var mission = service.UpdateAdventureLobbyInfo().GetAwaiter().GetResult().GetActiveMission();
            var map = service.UpdateAdventureMapInfo(mission.Id, CancellationToken.None).GetAwaiter().GetResult();
            var result = service.ProceedAdventure(mission.Id).GetAwaiter().GetResult();

            Assert.Equal(5, mission.Id);
            Assert.True(map.IsCurrentStepAccordingMachineId(15));
            Assert.Equal(2000d, map.CoinsReward);
            Assert.Single(_server.RequestsTo("adventures"));
            Assert.Equal("g-7", result.GetSicBoRewardResult().Result);
            Assert.Single(_server.RequestsTo("adventures/missions/5/proceed"));
        }

        [Fact]
        public void TheJackpotsChapterDataIsAnsweredFromTheMissionsMap()
        {
            var service = _session.Resolve<IAdventuresService>();
            service.UpdateAdventureMapInfo(5, CancellationToken.None).GetAwaiter().GetResult();

            var bus = _app.Resolve<IEventBusService>();
            AdventuresSelectedChapterData data = null;
            FeatureLogin.WaitUntil(() => (data = _app.Host.Run(() => bus.PublishRequestSafe<AdventuresSelectedChapterData>("BRITEVEX.Adventures",
                "GetAdventuresData", new UnitSerializable())).GetAwaiter().GetResult()) != null);

            Assert.Equal(3, data.SelectedDifficulty);
            Assert.Equal("m-1", data.MissionUid);
        }

        [Fact]
        public void TheJackpotsChapterDataBeforeTheMapIsReadIsAnsweredFromTheLobbysActiveMission()
        {
            _session.Resolve<IAdventuresService>().UpdateAdventureLobbyInfo().GetAwaiter().GetResult();

            var bus = _app.Resolve<IEventBusService>();
            AdventuresSelectedChapterData data = null;
            FeatureLogin.WaitUntil(() => (data = _app.Host.Run(() => bus.PublishRequestSafe<AdventuresSelectedChapterData>("BRITEVEX.Adventures",
                "GetAdventuresData", new UnitSerializable())).GetAwaiter().GetResult()) != null);

            Assert.Equal(("m-1", "ADVENTURES_m-1_2"), (data.MissionUid, data.ChapterAssetId));
        }

        [Fact]
        public void TheMapOpenedFromTheBusReadsTheActiveMissionsMap()
        {
            var hidden = false;
            OpenMap(component => component.OnHideUi += () => hidden = true);

            FeatureLogin.WaitUntil(() => _server.RequestsTo("adventures/missions/5").Count > 0);
            Assert.True(hidden);
        }

        /// <summary>The step's machine, an adventure room, is opened: once it is shown, its left side bar asks for its panels;
        /// the step's progress panel is given.</summary>
        private AdventuresProgressPanel OpenTheStepsMachinePanel()
        {
            StoreChapterArt();
            var service = _session.Resolve<IAdventuresService>();
            service.UpdateAdventureLobbyInfo().GetAwaiter().GetResult();
            service.UpdateAdventureMapInfo(5, CancellationToken.None).GetAwaiter().GetResult();

            _app.Resolve<DynamicConfig.DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");

            Machine15.Load(_app, _server, _session);
            AdventuresProgressPanel panel = null;
            FeatureLogin.WaitUntil(() => (panel = _app.Host.Run(() => FeatureLogin.Find<AdventuresProgressPanel>(Root))) != null);
            return panel;
        }

        [Fact]
        public void TheMachineStepsPanelShowsItsGoalsProgressAndTheStepsCompletion()
        {
            var panel = OpenTheStepsMachinePanel();

            // A spin's progress on the step's goal is pushed: its plate shows it.
            _server.Push("messaging", "{\"id\":\"p1\",\"type\":\"RuleEngine.GoalProgressed\",\"payload\":{\"ruleId\":7," +
                "\"userState\":{\"progress\":4},\"goal\":{\"target\":10,\"machineId\":15}}}");
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => panel._progress_0ProgressBarTxtProgress.TextLineRenderer.Text) == "4/10");

            // The step completed: once the slot is idle, the machine's complete popup is shown.
            _server.Push("messaging", "{\"id\":\"p2\",\"type\":\"missions.StepCompleted\",\"payload\":{\"stepId\":11}}");
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<AdventuresMachineCompletePopup>(Root)) != null);
        }

        /// <summary>
        /// An available power-up: the machine's panel offers it at its page's price in coins; its buy spends them and, the
        /// mission read again, runs the power-up's timer.
        /// </summary>
        [Fact]
        public void ThePowerUpBoughtOnTheMachinesPanelSpendsItsCoinsAndRunsItsTimer()
        {
            const string powerUp = "\"powerUp\":{\"durationSec\":600,\"multiplier\":2}";
            _server.Store("adventures/missions/5", Map.Replace(powerUp, "\"powerUp\":{\"available\":true,\"durationSec\":600,\"multiplier\":2}"));
            _server.Store("payment_pages/PurePower", "{\"pageId\":8,\"options\":[{\"optionId\":1,\"pageAttributeId\":31,\"cost\":250000,\"currencyId\":1}]}");
            _server.Store("second_currency/buy", "{\"result\":\"CurrencyGotSpent\"}");
            var panel = OpenTheStepsMachinePanel();
            // The machine's enter popup, closed by the player, comes first.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<AdventuresMachineEnterPopup>(Root)) != null);
            _app.Host.Run(() => FeatureLogin.Find<AdventuresMachineEnterPopup>(Root)._btn_close.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => panel._priceTxt.TextLineRenderer.Text) == "250,000");

            _server.Store("adventures/missions/5", Map.Replace(powerUp, "\"powerUp\":{\"available\":true,\"timeLeftSec\":300,\"durationSec\":600,\"multiplier\":2}"));
            _app.Host.Run(() => panel._buyButton.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => panel._powerUpTxt.TextLineRenderer.Text) is "05:00" or "04:59" or "04:58");
            Assert.Contains("page_attribute_id=31", Uri.UnescapeDataString(_server.RequestsTo("second_currency/buy").Single().Body));
        }

        [Fact]
        public void TheLastStepsChestTappedOnTheMapIsCollectedAndShowsTheMissionComplete()
        {
            StoreChapterArt();
            // The mission's last step, its chest, is the current one.
            _server.Store("adventures/missions/5", Map.Replace("\"currentStep\":{\"id\":11,", "\"currentStep\":{\"id\":13,"));
            _server.Store("adventures/missions/5/proceed", "{\"rewardResults\":[{\"skuId\":\"Coins\",\"result\":\"2000\"}]}");
            CancellationTokenSource close = null;
            var lobbyShown = false;
            OpenMap(component =>
            {
                component.OnClose += source => close = source;
                component.OnShowUi += () => lobbyShown = true;
            });

            BRITEVEX.Adventures.View.Map.AdventuresMapPrizeStation chest = null;
            FeatureLogin.WaitUntil(() => (chest = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Adventures.View.Map.AdventuresMapPrizeStation>(Root))) != null);
            _app.Host.Run(() => chest._chestBtn.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<AdventuresMissionCompletePopup>(Root)) != null, 30000);
            Assert.Single(_server.RequestsTo("adventures/missions/5/proceed"));

            // The player leaves the map (a map left while it sets up would make its error popup in the ended session).
            _app.Host.Run(() => close.Cancel());
            FeatureLogin.WaitUntil(() => lobbyShown);
        }

        [Fact]
        public void ThePayStationTappedOnTheMapIsProceededAndShowsItsPrizePopup()
        {
            StoreChapterArt();
            // The current step is the pay station before the chest, its prize coins.
            _server.Store("adventures/missions/5", Map.Replace("\"currentStep\":{\"id\":11,", "\"currentStep\":{\"id\":12,")
                .Replace("[{\"skuId\":\"SicBo\",\"data\":{\"gameOwner\":\"q\",\"chipsAmount\":3}}]", "[{\"skuId\":\"Coins\",\"data\":{\"coinsAmount\":3000,\"coinsLabel\":\"3K\"}}]"));
            _server.Store("adventures/missions/5/proceed", "{\"rewardResults\":[{\"skuId\":\"Coins\",\"result\":\"3000\"}]}");
            CancellationTokenSource close = null;
            var lobbyShown = false;
            OpenMap(component =>
            {
                component.OnClose += source => close = source;
                component.OnShowUi += () => lobbyShown = true;
            });

            BRITEVEX.Adventures.View.Map.AdventuresMapPayStation station = null;
            FeatureLogin.WaitUntil(() => (station = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Adventures.View.Map.AdventuresMapPayStation>(Root))) != null);
            _app.Host.Run(() => station._paystationBtn.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<AdventuresPaystationPopup>(Root)) != null, 30000);
            Assert.Single(_server.RequestsTo("adventures/missions/5/proceed"));

            _app.Host.Run(() => close.Cancel());
            FeatureLogin.WaitUntil(() => lobbyShown);
        }

        /// <summary>The current pay station whose prize is a sic bo game (the map's mini-game station) tapped: the step is
        /// proceeded and the game the server gave opened by its guid for the prize's owner, with no prize popup; once the game is over, the map goes on
        /// to the next step (the mission read again).</summary>
        [Fact]
        public void TheMiniGameStationTappedOpensItsSicBoGameAndTheMapGoesOnOnceItIsOver()
        {
            StoreChapterArt();
            _server.Store("adventures/missions/5", Map.Replace("\"currentStep\":{\"id\":11,", "\"currentStep\":{\"id\":12,"));
            _server.Store("adventures/missions/5/proceed", "{\"rewardResults\":[{\"skuId\":\"SicBo\",\"result\":\"g-7\"}]}");
            OpenSicBoParams opened = null;
            var bus = _app.Resolve<IEventBusService>();
            using var subscription = _app.Host.Run(() => bus.Subscribe<OpenSicBoParams>("BRITEVEX.SicBoBonus", "OpenSicBoByGuid", p => opened = p));
            CancellationTokenSource close = null;
            var lobbyShown = false;
            OpenMap(component =>
            {
                component.OnClose += source => close = source;
                component.OnShowUi += () => lobbyShown = true;
            });

            BRITEVEX.Adventures.View.Map.AdventuresMapMiniGameStationView station = null;
            FeatureLogin.WaitUntil(() => (station = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Adventures.View.Map.AdventuresMapMiniGameStationView>(Root))) != null);
            CloseTheUnplayedWheelsError();
            _app.Host.Run(() => station._paystationBtn.Tap());

            FeatureLogin.WaitUntil(() => opened != null, 30000);
            Assert.Equal(("g-7", "q"), (opened.GameGuid, opened.GameOwner));
            Assert.Single(_server.RequestsTo("adventures/missions/5/proceed"));
            _app.Host.Run(() => opened.CompletionSource.TrySetResult());
            FeatureLogin.WaitUntil(() => _server.RequestsTo("adventures/missions/5").Count == 2, 30000);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<AdventuresPaystationPopup>(Root)));

            _app.Host.Run(() => close.Cancel());
            FeatureLogin.WaitUntil(() => lobbyShown);
        }

        /// <summary>A locked station, the chest of the mission's last step, tapped once the map has settled (its stations shown
        /// again after the jackpot's wheel): its tooltip shows the chest's coins, and the step is not proceeded.</summary>
        [Fact]
        public void ALockedChestTappedOnTheSettledMapShowsItsCoinsInItsTooltip()
        {
            StoreChapterArt();
            CancellationTokenSource close = null;
            var lobbyShown = false;
            OpenMap(component =>
            {
                component.OnClose += source => close = source;
                component.OnShowUi += () => lobbyShown = true;
            });

            BRITEVEX.Adventures.View.Map.AdventuresMapPrizeStation chest = null;
            FeatureLogin.WaitUntil(() => (chest = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Adventures.View.Map.AdventuresMapPrizeStation>(Root))) != null);
            CloseTheUnplayedWheelsError();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => !FeatureLogin.Find<BRITEVEX.Adventures.View.Map.AdventuresMapView>(Root)._icons.Hidden));
            _app.Host.Run(() => chest._chestBtn.Tap());

            BRITEVEX.Adventures.View.Map.AdventuresPayStationTooltip tooltip = null;
            FeatureLogin.WaitUntil(() => (tooltip = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Adventures.View.Map.AdventuresPayStationTooltip>(Root))) != null);
            Assert.Equal("2K COINS", _app.Host.Run(() => tooltip._coinsItem.FindByType<BitmapTextNode>().First().TextLineRenderer.Text));
            Assert.Empty(_server.RequestsTo("adventures/missions/5/proceed"));

            _app.Host.Run(() => close.Cancel());
            FeatureLogin.WaitUntil(() => lobbyShown);
        }

        /// <summary>A locked chest with four prizes (coins, a card pack, sic bo chips and a jackpot wheel), tapped once the map has
        /// settled: its tooltip, which holds three, shows the first ones, its coins among them.</summary>
        [Fact]
        public void ALockedChestWithFourPrizesShowsItsTooltip()
        {
            StoreChapterArt();
            _server.Store("adventures/missions/5", Map.Replace("{\"skuId\":\"Coins\",\"data\":{\"coinsAmount\":2000,\"coinsLabel\":\"2K\"}}]",
                "{\"skuId\":\"Coins\",\"data\":{\"coinsAmount\":2000,\"coinsLabel\":\"2K\"}},{\"skuId\":\"SlotoCards\",\"data\":{\"packageId\":77}}," +
                "{\"skuId\":\"SicBo\",\"data\":{\"gameOwner\":\"q\",\"chipsAmount\":3}},{\"skuId\":\"JackpotWheel\"}]"));
            CancellationTokenSource close = null;
            var lobbyShown = false;
            OpenMap(component =>
            {
                component.OnClose += source => close = source;
                component.OnShowUi += () => lobbyShown = true;
            });

            BRITEVEX.Adventures.View.Map.AdventuresMapPrizeStation chest = null;
            FeatureLogin.WaitUntil(() => (chest = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Adventures.View.Map.AdventuresMapPrizeStation>(Root))) != null);
            CloseTheUnplayedWheelsError();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => !FeatureLogin.Find<BRITEVEX.Adventures.View.Map.AdventuresMapView>(Root)._icons.Hidden));
            _app.Host.Run(() => chest._chestBtn.Tap());

            BRITEVEX.Adventures.View.Map.AdventuresPayStationTooltip tooltip = null;
            FeatureLogin.WaitUntil(() => (tooltip = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Adventures.View.Map.AdventuresPayStationTooltip>(Root))) != null);
            Assert.Equal("2K COINS", _app.Host.Run(() => tooltip._coinsItem.FindByType<BitmapTextNode>().First().TextLineRenderer.Text));

            _app.Host.Run(() => close.Cancel());
            FeatureLogin.WaitUntil(() => lobbyShown);
        }

        /// <summary>The current pay station whose prize is the communal jackpot's wheel (the map's jackpot station), tapped: the step is
        /// proceeded and the wheel the server gave is shown and played from the map, with no prize popup; once its prize is collected,
        /// the map goes on to the next step (the mission read again).</summary>
        [Fact]
        public void TheJackpotStationTappedPlaysItsWheelAndTheMapGoesOnOnceItsPrizeIsCollected()
        {
            StoreChapterArt();
            _server.Store("adventures/missions/5", Map.Replace("\"currentStep\":{\"id\":11,", "\"currentStep\":{\"id\":12,")
                .Replace("[{\"skuId\":\"SicBo\",\"data\":{\"gameOwner\":\"q\",\"chipsAmount\":3}}]", "[{\"skuId\":\"JackpotWheel\"}]"));
            _server.Store("adventures/missions/5/proceed", "{\"rewardResults\":[{\"skuId\":\"JackpotWheel\",\"result\":\"g-2\"}]}");
            _server.Store("communal_jackpot/game/g-2", "{\"assetId\":\"\",\"circles\":[" + string.Join(",", new[] { 16, 12, 8, 1 }.Select((count, circle) =>
                "{\"circleId\":" + circle + ",\"wedges\":[" + string.Join(",", Enumerable.Range(0, count).Select(w => "{\"id\":" + w +
                ",\"type\":\"COINS\",\"winAmount\":700}")) + "]}")) + "]}");
            _server.Store("communal_jackpot/game/g-2/play", "{\"prizePools\":[],\"circles\":[" + string.Join(",", Enumerable.Range(0, 4).Select(c =>
                "{\"circleId\":" + c + ",\"wedgeId\":0,\"win\":" + (c == 0 ? "true" : "false") + "}")) + "],\"rewardResponses\":[{\"skuId\":0,\"skuData\":{\"amount\":700}}]}");
            CancellationTokenSource close = null;
            var lobbyShown = false;
            OpenMap(component =>
            {
                component.OnClose += source => close = source;
                component.OnShowUi += () => lobbyShown = true;
            });

            BRITEVEX.Adventures.View.Map.AdventuresJackpotWheelView station = null;
            FeatureLogin.WaitUntil(() => (station = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Adventures.View.Map.AdventuresJackpotWheelView>(Root))) != null);
            CloseTheUnplayedWheelsError();
            _app.Host.Run(() => station._wheelBtn.Tap());

            AdventuresJackpotWheelMiniGamePopup wheel = null;
            FeatureLogin.WaitUntil(() => (wheel = _app.Host.Run(() => FeatureLogin.Find<AdventuresJackpotWheelMiniGamePopup>(Root))) != null, 30000);
            Assert.Single(_server.RequestsTo("adventures/missions/5/proceed"));
            Assert.Single(_server.RequestsTo("communal_jackpot/game/g-2"));
            _app.Host.Run(() => wheel._btn.Tap());
            AdventuresJackpotPrizeWinPopup prize = null;
            FeatureLogin.WaitUntil(() => (prize = _app.Host.Run(() => FeatureLogin.Find<AdventuresJackpotPrizeWinPopup>(Root))) != null);
            _app.Host.Run(() => prize._btnCollect.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("adventures/missions/5").Count == 2, 30000);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<AdventuresPaystationPopup>(Root)));

            _app.Host.Run(() => close.Cancel());
            FeatureLogin.WaitUntil(() => lobbyShown);
        }

        /// <summary>A locked pay station whose prize is a card pack (its cards described by the cards feature: gold, rareness 3), tapped
        /// once the map has settled: its tooltip shows the golden card with its three stars.</summary>
        [Fact]
        public void ALockedPayStationsCardPrizeShowsItsStarsInItsTooltip()
        {
            StoreChapterArt();
            _server.Store("adventures/missions/5", Map.Replace("[{\"skuId\":\"SicBo\",\"data\":{\"gameOwner\":\"q\",\"chipsAmount\":3}}]",
                "[{\"skuId\":\"SlotoCards\",\"data\":{\"packageId\":77}}]"));
            CancellationTokenSource close = null;
            var lobbyShown = false;
            OpenMap(component =>
            {
                component.OnClose += source => close = source;
                component.OnShowUi += () => lobbyShown = true;
            });

            BRITEVEX.Adventures.View.Map.AdventuresMapPayStation station = null;
            FeatureLogin.WaitUntil(() => (station = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Adventures.View.Map.AdventuresMapPayStation>(Root))) != null);
            CloseTheUnplayedWheelsError();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => !FeatureLogin.Find<BRITEVEX.Adventures.View.Map.AdventuresMapView>(Root)._icons.Hidden));
            _app.Host.Run(() => station._paystationBtn.Tap());

            BRITEVEX.Adventures.View.Map.AdventuresPayStationTooltip tooltip = null;
            FeatureLogin.WaitUntil(() => (tooltip = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Adventures.View.Map.AdventuresPayStationTooltip>(Root))) != null);
            Assert.Equal((false, "three_stars"), _app.Host.Run(() => (tooltip._goldenCardsItem.Hidden, tooltip._goldenCardsItemstars.StateMachine.ActiveState?.Id)));
            Assert.Empty(_server.RequestsTo("adventures/missions/5/proceed"));

            _app.Host.Run(() => close.Cancel());
            FeatureLogin.WaitUntil(() => lobbyShown);
        }

        /// <summary>
        /// Three missions of one quest, one for each difficulty (easy, medium, hard), none started: the map opened asks for the
        /// difficulty first. A difficulty's first tap shows it chosen, a second tap takes it: the map of its mission is read.
        /// </summary>
        [Fact]
        public void TheDifficultyTappedTwiceOnTheSelectorOpensItsMissionsMap()
        {
            StoreChapterArt();
            StoreThreeDifficultyMissions();
            _server.Store("adventures/missions/6", Map.Replace("{\"id\":5,", "{\"id\":6,"));
            _session.Resolve<IAdventuresService>().UpdateAdventureLobbyInfo().GetAwaiter().GetResult();
            CancellationTokenSource close = null;
            var lobbyShown = false;
            OpenMap(component =>
            {
                component.OnClose += source => close = source;
                component.OnShowUi += () => lobbyShown = true;
            });

            AdventuresSelectionPopup selector = null;
            FeatureLogin.WaitUntil(() => (selector = _app.Host.Run(() => FeatureLogin.Find<AdventuresSelectionPopup>(Root))) != null);
            _app.Host.Run(() => selector._btn_medium.Tap());
            Assert.True(_app.Host.Run(() => selector._mediumContainer.IsInState("glow")));
            Assert.Empty(_server.RequestsTo("adventures/missions/6"));
            _app.Host.Run(() => selector._btn_medium.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("adventures/missions/6").Count > 0, 30000);

            // The player leaves the map (a map left while it sets up would make its error popup in the ended session).
            _app.Host.Run(() => close.Cancel());
            FeatureLogin.WaitUntil(() => lobbyShown);
        }

        /// <summary>
        /// The selector of a player with the adventures' jackpot shows its info button; tapped, it shows the info screen with
        /// the mission's power-up duration.
        /// </summary>
        [Fact]
        public void TheSelectorsInfoButtonShowsTheInfoScreenWithTheMissionsPowerUp()
        {
            StoreChapterArt();
            StoreThreeDifficultyMissions();
            _session.Resolve<IAdventuresService>().UpdateAdventureLobbyInfo().GetAwaiter().GetResult();
            CancellationTokenSource close = null;
            var lobbyShown = false;
            OpenMap(component =>
            {
                component.OnClose += source => close = source;
                component.OnShowUi += () => lobbyShown = true;
            });

            AdventuresSelectionPopup selector = null;
            FeatureLogin.WaitUntil(() => (selector = _app.Host.Run(() => FeatureLogin.Find<AdventuresSelectionPopup>(Root))) != null);
            Assert.False(_app.Host.Run(() => selector._btn_info.Hidden));
            _app.Host.Run(() => selector._btn_info.Tap());

            AdventureInfoScreen screen = null;
            FeatureLogin.WaitUntil(() => (screen = _app.Host.Run(() => FeatureLogin.Find<AdventureInfoScreen>(Root))) != null);
            Assert.Equal("15:00", _app.Host.Run(() => screen._powerUpTxt.TextRenderer.Text));

            _app.Host.Run(() => close.Cancel());
            FeatureLogin.WaitUntil(() => lobbyShown);
        }

        /// <summary>The info screen shown from the selector is closed by the device's back button.</summary>
        [Fact]
        public void TheInfoScreenIsClosedByTheBackButton()
        {
            StoreChapterArt();
            StoreThreeDifficultyMissions();
            _session.Resolve<IAdventuresService>().UpdateAdventureLobbyInfo().GetAwaiter().GetResult();
            CancellationTokenSource close = null;
            var lobbyShown = false;
            OpenMap(component =>
            {
                component.OnClose += source => close = source;
                component.OnShowUi += () => lobbyShown = true;
            });
            AdventuresSelectionPopup selector = null;
            FeatureLogin.WaitUntil(() => (selector = _app.Host.Run(() => FeatureLogin.Find<AdventuresSelectionPopup>(Root))) != null);
            _app.Host.Run(() => selector._btn_info.Tap());
            AdventureInfoScreen screen = null;
            FeatureLogin.WaitUntil(() => (screen = _app.Host.Run(() => FeatureLogin.Find<AdventureInfoScreen>(Root))) != null);

            _app.Host.Run(() => screen.BackButton());

            Assert.True(_app.Host.Run(() => screen.IsClosed));
            _app.Host.Run(() => close.Cancel());
            FeatureLogin.WaitUntil(() => lobbyShown);
        }

        /// <summary>
        /// The chapter's art lacks the selector's difficulty images: its customization fails, so the selector is not shown, no
        /// mission is taken and the map closes back to the lobby.
        /// </summary>
        [Fact]
        public void ASelectorWhoseCustomizationFailsIsNotShownAndTheMapCloses()
        {
            _server.Store("cdn/a.png", "PNG");
            _server.Store("assets", "[{\"id\":\"ADVENTURES_m-1_2\",\"data\":[{\"name\":\"background\",\"type\":2,\"data\":\"" +
                _server.BaseUrl.TrimEnd('/') + "/cdn/a.png\"}]}]");
            StoreThreeDifficultyMissions();
            _session.Resolve<IAdventuresService>().UpdateAdventureLobbyInfo().GetAwaiter().GetResult();
            var lobbyShown = false;
            OpenMap(component => component.OnShowUi += () => lobbyShown = true);

            FeatureLogin.WaitUntil(() => lobbyShown, 30000);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<AdventuresSelectionPopup>(Root)));
            Assert.Empty(_server.RequestsTo("adventures/missions/6"));
        }

        /// <summary>
        /// A chaptered quest, none of its missions started: the map opened from the lobby shows the chapter's intro. Its "let's
        /// go" asks for the difficulty, but the chapter's art lacks the selector's images: the selector is not shown, the
        /// error popup is, and once it is closed the map closes back to the lobby with no mission taken.
        /// </summary>
        [Fact]
        public void TheIntrosLetsGoWithASelectorWhoseCustomizationFailsShowsTheErrorAndClosesTheMap()
        {
            StoreChapterArt("chapterSelect", "chapterSelect_logo", "timer_background");
            StoreThreeDifficultyMissions(chaptered: true);
            _session.Resolve<IAdventuresService>().UpdateAdventureLobbyInfo().GetAwaiter().GetResult();
            var lobbyShown = false;
            OpenMap(component => component.OnShowUi += () => lobbyShown = true);

            BRITEVEX.Adventures.View.Map.AdventuresIntroView intro = null;
            FeatureLogin.WaitUntil(() => (intro = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Adventures.View.Map.AdventuresIntroView>(Root))) != null
                && !_app.Host.Run(() => intro._btnLetsGo.Disabled), 30000);
            _app.Host.Run(() => intro._btnLetsGo.Tap());

            GenericErrorPopup error = null;
            FeatureLogin.WaitUntil(() => (error = _app.Host.Run(() => FeatureLogin.Find<GenericErrorPopup>(Root))) != null, 30000);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<AdventuresSelectionPopup>(Root)));
            _app.Host.Run(() => error.ButtonOk.Tap());
            FeatureLogin.WaitUntil(() => lobbyShown);
            Assert.Empty(_server.RequestsTo("adventures/missions/5"));
        }

        /// <summary>
        /// The last step's chest of a mission with a next chapter, collected: the next chapter's missions are read, its
        /// difficulty asked for, but the next chapter's art lacks the selector's images: the error popup is shown, and once it
        /// is closed the map closes back to the lobby.
        /// </summary>
        [Fact]
        public void TheNextChaptersSelectorWhoseCustomizationFailsShowsTheErrorAndClosesTheMap()
        {
            StoreChapterArt();
            _server.Store("adventures/missions/5", Map.Replace("\"currentStep\":{\"id\":11,", "\"currentStep\":{\"id\":13,")
                .Replace("\"status\":\"Active\",", "\"status\":\"Active\",\"hasNextChapter\":true,"));
            _server.Store("adventures/missions/5/proceed", "{\"rewardResults\":[{\"skuId\":\"Coins\",\"result\":\"2000\"}]}");
            var lobbyShown = false;
            OpenMap(component => component.OnShowUi += () => lobbyShown = true);

            BRITEVEX.Adventures.View.Map.AdventuresMapPrizeStation chest = null;
            FeatureLogin.WaitUntil(() => (chest = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Adventures.View.Map.AdventuresMapPrizeStation>(Root))) != null);
            CloseTheUnplayedWheelsError();
            // The next chapter (3, whose art is not in the asset packs): three missions, one for each difficulty.
            StoreThreeDifficultyMissions(chapterId: 3);
            _app.Host.Run(() => chest._chestBtn.Tap());
            AdventuresMissionCompletePopup complete = null;
            FeatureLogin.WaitUntil(() => (complete = _app.Host.Run(() => FeatureLogin.Find<AdventuresMissionCompletePopup>(Root))) != null, 30000);
            _app.Host.Run(() => complete._btn_collect.Tap());

            GenericErrorPopup error = null;
            FeatureLogin.WaitUntil(() => (error = _app.Host.Run(() => FeatureLogin.Find<GenericErrorPopup>(Root))) != null, 30000);
            Assert.Equal(2, _server.RequestsTo("adventures/missions").Count);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<AdventuresSelectionPopup>(Root)));
            _app.Host.Run(() => error.ButtonOk.Tap());
            FeatureLogin.WaitUntil(() => lobbyShown);
        }

        /// <summary>The current machine station tapped on the map: the step is proceeded, the mission read again, and the step's
        /// machine launched from the map's quest.</summary>
        [Fact]
        public void TheMachineStationTappedOnTheMapIsProceededAndLaunchesItsMachine()
        {
            StoreChapterArt();
            _server.Store("adventures/missions/5/proceed", "{\"rewardResults\":[]}");
            LaunchGameParams launched = null;
            var bus = _app.Resolve<IEventBusService>();
            using var subscription = _app.Host.Run(() => bus.Subscribe<GuidableObject<PayloadWithFactory>>("BRITEVEX.Machines:MachinesActivity", "LaunchGame",
                request => launched = (LaunchGameParams)request.Payload.PayLoad));
            OpenMap(component => { });

            BRITEVEX.Adventures.View.Map.AdventuresMapGameStation station = null;
            FeatureLogin.WaitUntil(() => (station = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Adventures.View.Map.AdventuresMapGameStation>(Root))) != null);
            CloseTheUnplayedWheelsError();
            _app.Host.Run(() => station._btnSpin.Tap());

            FeatureLogin.WaitUntil(() => launched != null, 30000);
            Assert.Equal((15, GameLaunchSource.MapQuest), (launched.GameIconViewModel.GameModel.GameId, launched.LaunchSource));
            Assert.Single(_server.RequestsTo("adventures/missions/5/proceed"));
            Assert.Equal(2, _server.RequestsTo("adventures/missions/5").Count);
            // The machine opened from the lobby stops the lobby's components, the map's with them.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _session.Resolve<ModulesOrchestrator>().GetByTag(nameof(AdventuresArenaComponent))) == null);
        }

        [Fact]
        public void TheWidgetInAMachineTakesThePlayerBackToTheMap()
        {
            StoreChapterArt();
            var bus = _app.Resolve<IEventBusService>();
            var registrator = new Registrator();
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => bus.Publish("Widgets", "GetWidgetContent", new GetWidgetRequest(
                    _session.Resolve<IModulesOrchestrator>().RootViewContext, registrator, new[] { WidgetType.Adventures }, WidgetFlow.MAIN, 15)));
                return registrator.Widget.Task.Wait(1000);
            });

            var backToMap = false;
            using (_app.Host.Run(() => bus.SubscribeSimple("BRITEVEX.Adventures", "AdventureBackToMap", () => backToMap = true)))
            {
                _app.Host.Run(() => registrator.Widget.Task.Result._adventuresWidgetBtn.Touch(new Monosyne.Events.UpEvent()));
                FeatureLogin.WaitUntil(() => backToMap);
            }
        }

        private sealed class Registrator : IWidgetRegistrator
        {
            public readonly System.Threading.Tasks.TaskCompletionSource<BRITEVEX.Adventures.Widget.AdventuresWidgetView> Widget =
                new System.Threading.Tasks.TaskCompletionSource<BRITEVEX.Adventures.Widget.AdventuresWidgetView>();

            public void RegisterWidget<TModel, TView>(TView view, TModel model) where TModel : WidgetModelBase where TView : WidgetViewBase<TModel> =>
                Widget.TrySetResult(view as BRITEVEX.Adventures.Widget.AdventuresWidgetView);

            public void UnregisterWidget(WidgetModelBase model)
            {
            }
        }

        [Fact]
        public void TheMapOnceSettledResumesTheJackpotsUnplayedWheel()
        {
            StoreChapterArt();
            // The wheel's four rings: 16, 12, 8 wedges and the jackpot's one.
            _server.Store("communal_jackpot/game/g-1", "{\"assetId\":\"\",\"circles\":[" + string.Join(",", new[] { 16, 12, 8, 1 }.Select((count, circle) =>
                "{\"circleId\":" + circle + ",\"wedges\":[" + string.Join(",", Enumerable.Range(0, count).Select(w => "{\"id\":" + w +
                ",\"type\":\"COINS\",\"winAmount\":700}")) + "]}")) + "]}");
            CancellationTokenSource close = null;
            var lobbyShown = false;
            OpenMap(component =>
            {
                component.OnClose += source => close = source;
                component.OnShowUi += () => lobbyShown = true;
            });

            // Once the map has settled, the wheel the jackpot's instance still holds is asked for and shown, to be played.
            AdventuresJackpotWheelMiniGamePopup wheel = null;
            FeatureLogin.WaitUntil(() => (wheel = _app.Host.Run(() => FeatureLogin.Find<AdventuresJackpotWheelMiniGamePopup>(Root))) != null, 30000);
            Assert.Single(_server.RequestsTo("communal_jackpot/game/g-1"));

            // Played to its prize, collected.
            _server.Store("communal_jackpot/game/g-1/play", "{\"prizePools\":[],\"circles\":[" + string.Join(",", Enumerable.Range(0, 4).Select(c =>
                "{\"circleId\":" + c + ",\"wedgeId\":0,\"win\":" + (c == 0 ? "true" : "false") + "}")) + "],\"rewardResponses\":[{\"skuId\":0,\"skuData\":{\"amount\":700}}]}");
            _app.Host.Run(() => wheel._btn.Tap());
            AdventuresJackpotPrizeWinPopup prize = null;
            FeatureLogin.WaitUntil(() => (prize = _app.Host.Run(() => FeatureLogin.Find<AdventuresJackpotPrizeWinPopup>(Root))) != null);
            _app.Host.Run(() => prize._btnCollect.Tap());

            // The player leaves the map (a map left while it sets up would make its error popup in the ended session).
            _app.Host.Run(() => close.Cancel());
            FeatureLogin.WaitUntil(() => lobbyShown);
        }

        /// <summary>As the map settles, the jackpot's unplayed wheel is asked for; not on the server, it cannot be resumed: its
        /// error popup is closed.</summary>
        private void CloseTheUnplayedWheelsError()
        {
            GenericErrorPopup error = null;
            FeatureLogin.WaitUntil(() => (error = _app.Host.Run(() => FeatureLogin.Find<GenericErrorPopup>(Root))) != null, 30000);
            _app.Host.Run(() => error.ButtonOk.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<GenericErrorPopup>(Root)) == null);
        }

        /// <summary>The screen (the modules' root view is on it, and a machine's popups).</summary>
        private ContainerNode Root => _app.Resolve<SF.Common.View.IObservableMachineViewContext>().ViewContext.View;

        /// <summary>The chapter's art (pack ADVENTURES_m-1_2) and the machine icons, which its map, difficulty selector and panel are built with.</summary>
        private void StoreChapterArt() => StoreChapterArt("header_background", "timer_background", "header_logo", "background",
            "difficultySelect_easy", "difficultySelect_medium", "difficultySelect_hard");

        /// <summary>The chapter's art with the images given.</summary>
        private void StoreChapterArt(params string[] images)
        {
            _server.Store("cdn/a.png", "PNG");
            var image = _server.BaseUrl.TrimEnd('/') + "/cdn/a.png";
            _server.Store("assets", "[{\"id\":\"ADVENTURES_m-1_2\",\"data\":[" + string.Join(",", images.Select(name => "{\"name\":\"" + name + "\",\"type\":2,\"data\":\"" + image + "\"}")) +
                ",{\"name\":\"header_text\",\"type\":1,\"data\":\"Island\"}]},{\"id\":\"ADVENTURES_MACHINE_ICONS\",\"data\":[" +
                "{\"name\":\"15\",\"type\":2,\"data\":\"" + image + "\"}]}]");
        }

        /// <summary>Three missions of one quest, one for each difficulty (easy, medium, hard), none started, with a 15 minutes power-up, of
        /// the chapter given (the quest chaptered or not).</summary>
        private void StoreThreeDifficultyMissions(bool chaptered = false, int chapterId = 2)
        {
            _server.Store("adventures/missions", "[" + string.Join(",", new[] { "Easy", "Medium", "Hard" }.Select((name, i) =>
                "{\"id\":" + (5 + i) + ",\"typeId\":3,\"name\":\"" + name + "\",\"timeToFinish\":3600,\"started\":false,\"prevChapterMissionId\":-1," +
                "\"priority\":" + (1 + i) + ",\"data\":{\"description\":\"" + name + "\"},\"missionUid\":\"m-1\",\"chapterId\":" + chapterId + "," +
                (chaptered ? "\"hasChapters\":true," : "") +
                "\"powerUp\":{\"durationSec\":900,\"multiplier\":2}}")) + "]");
        }

        /// <summary>The map opened from the bus by the adventures component that the lobby started.</summary>
        private void OpenMap(Action<AdventuresArenaComponent> watch)
        {
            var component = _app.Host.Run(() => (AdventuresArenaComponent)_session.Resolve<ModulesOrchestrator>().GetByTag(nameof(AdventuresArenaComponent)));
            watch(component);
            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishSimple("BRITEVEX.Adventures", "OpenAdventureMap"));
        }

        private class SlotoCardsStandInBinder : GenericCommandBinder
        {
            public SlotoCardsStandInBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.SlotoCards")
            {
                Bind("GetCollectiblesPackagesInfo").To<PackagesInfoCommand>().Build();
            }
        }

        /// <summary>Each pack asked for holds one gold card of rareness 3.</summary>
        private class PackagesInfoCommand : EventBusCommand<GetCollectiblesPackagesInfoCommandParams>
        {
            public PackagesInfoCommand(ResponseWithTopic responseWithTopic, IEventBusService busService)
                : base(responseWithTopic, busService)
            {
            }

            protected override Task ProcessCommand(GetCollectiblesPackagesInfoCommandParams asked)
            {
                Result = new AllPackagesInfoDto
                {
                    info = asked.PackageIds.Select(id => new PackageInfoDto
                    {
                        packageId = long.Parse(id), rareness = 3, count = 1, totalCount = 1,
                        cardTypes = new[] { new CardTypeDto { typeName = "GOLD", totalCount = 1 } }
                    }).ToArray()
                };
                return Task.CompletedTask;
            }
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
