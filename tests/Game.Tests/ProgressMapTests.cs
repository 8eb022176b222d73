using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.Events.Minigame;
using BRITEVEX.EventBusExtensions.Params;
using BonusGame.Api.Model.Dto;
using BRITEVEX.Civil3Map.UI;
using BRITEVEX.FarmMarketMap.UI;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.GrizzlyKingMap.UI;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's progress map in the started program, started by its starter in the signed-in session, with the Grizzly King
    /// map (skin 493): a slot asks for its map, the map's state is read and its popup shown; the player leaves the map
    /// without a choice, so the map takes its path step by itself, sends it, and hands the machine the wheel (a bonus game)
    /// the server attached to it; the map asked for again, its next step closes that game out; the map opened for its
    /// information is left with no step. The Civil3 map (skin 458): a boat of a group set sail once the player confirms it;
    /// its rules shown from its info button and closed; the guard bought with the second currency on the map's payment
    /// page, the map read again after the purchase; in an adventure room the guard is not for sale. A map whose cache was
    /// cleaned reads as a first map again: its wheel starts without the map shown first. The farm map (skin 433): the farm
    /// sold, once confirmed, as the map's action, and the game the server gives for it started; a barn not yet built,
    /// chosen and confirmed, built as the player's step; the dog bought for its house with gems.
    /// </summary>
    [Collection("App")]
    public sealed class ProgressMapTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "progress-map-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public ProgressMapTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        private ContainerNode Screen => _app.Resolve<IObservableViewContext>().ViewContext is ViewContext context ? context.View : null;

        private T Find<T>(string id = null) where T : AbstractNode => _app.Host.Run(() => FeatureLogin.Find<T>(Screen, id));

        private static string Map(int path, string miniGame = null) =>
            "{\"actions\":[],\"items\":[" +
            "{\"id\":71,\"groupId\":0,\"type\":\"PATH\",\"status\":\"READY\",\"level\":" + path + ",\"maxLevel\":20}," +
            "{\"id\":72,\"groupId\":0,\"type\":\"REPEAT_WIN\",\"status\":\"BLOCKED\",\"level\":1,\"maxLevel\":5}]" +
            (miniGame == null ? "" : ",\"miniGame\":{\"id\":\"" + miniGame + "\",\"type\":\"GrizzlyKingWheel_1\",\"external\":true}") + "}";

        /// <summary>The Grizzly King map's game is the machine's Grizzly King wheel, a bonus game (WheelGrizzlyKing's
        /// "GrizzlyKingWheel_i"): the map hands it to the machine as a postponed bonus game, which machine 493's
        /// BonusGamePostponedDetectorComponent takes up (the wheel's play and the map's reopening on its end, with 493
        /// loaded: Machine493Tests).</summary>
        [Fact]
        public async Task TheMapTakesItsPathStepGivesTheMachineItsWheelAndItsNextStepClosesThatGameOut()
        {
            _server.Store("machines/493", Map(3));
            _server.Store("machines/493/select", Map(4, "mg-7"));
            _server.Store("state/values", "{\"grizzlyKingAverageBet\":2.5}");
            _session = await FeatureLogin.LogIn(_app, _server);
            var bus = _session.Resolve<IEventBusService>();
            BonusGameData started = null;
            using var subscription = bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "PostponedStartBonusGame", d => started = d);

            _app.Host.Run(() =>
            {
                bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext);
                bus.Publish("BRITEVEX.ProgressMap", "OpenProgressMap", new OpenProgressMapParams(493, false));
            });
            FeatureLogin.WaitUntil(() => Find<GrizzlyKingMapSelectionPopup>() != null);
            Assert.Single(_server.RequestsTo("machines/493"));

            _app.Host.Run(() => Find<GrizzlyKingMapSelectionPopup>()._btn_backToGame.Tap());

            FeatureLogin.WaitUntil(() => started != null);
            Assert.Equal(("mg-7", 493, "GrizzlyKingWheel_1"), (started.Guid, started.SkinId, started.Type));
            Assert.Contains("itemId=71", Assert.Single(_server.RequestsTo("machines/493/select")).Query);
            FeatureLogin.WaitUntil(() => Find<GrizzlyKingMapSelectionPopup>() == null);

            // The slot asks for its map again; the next step, with no game attached, closes out the game the map started.
            string finished = null;
            using var finishedSubscription = bus.Subscribe<string>("BRITEVEX.MiniGameService", "ModuleMiniGameFinished", id => finished = id);
            _server.Store("machines/493", Map(4));
            _server.Store("machines/493/select", Map(5));
            _app.Host.Run(() => bus.Publish("BRITEVEX.ProgressMap", "OpenProgressMap", new OpenProgressMapParams(493, false)));
            FeatureLogin.WaitUntil(() => Find<GrizzlyKingMapSelectionPopup>() != null);
            _app.Host.Run(() => Find<GrizzlyKingMapSelectionPopup>()._btn_backToGame.Tap());
            FeatureLogin.WaitUntil(() => finished != null);
            Assert.Equal("mg-7", finished);
        }

        /// <summary>The map opened for its information (as a machine's map button opens it): shown, and left by its back
        /// button with no step taken.</summary>
        [Fact]
        public async Task TheMapOpenedForItsInformationIsLeftWithNoStepTaken()
        {
            _server.Store("machines/493", Map(3));
            _server.Store("state/values", "{\"grizzlyKingAverageBet\":2.5}");
            _session = await FeatureLogin.LogIn(_app, _server);
            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() =>
            {
                bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext);
                bus.Publish("BRITEVEX.ProgressMap", "OpenProgressMapInfo", 493);
            });
            FeatureLogin.WaitUntil(() => Find<GrizzlyKingMapSelectionPopup>() != null);

            _app.Host.Run(() => Find<GrizzlyKingMapSelectionPopup>()._btn_backToGame.Tap());

            FeatureLogin.WaitUntil(() => Find<GrizzlyKingMapSelectionPopup>() == null);
            Assert.Single(_server.RequestsTo("machines/493"));
            Assert.Empty(_server.RequestsTo("machines/493/select"));
        }

        [Fact]
        public async Task AMapWhoseCacheIsCleanedStartsItsGameWithoutShowingTheMapFirst()
        {
            _server.Store("state/values", "{\"grizzlyKingAverageBet\":2.5}");
            _session = await FeatureLogin.LogIn(_app, _server);
            var bus = _session.Resolve<IEventBusService>();
            BonusGameData started = null;
            using var subscription = bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "PostponedStartBonusGame", d => started = d);
            _app.Host.Run(() => bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext));
            void Open(string miniGame)
            {
                started = null;
                _server.Store("machines/493", Map(3, miniGame));
                _app.Host.Run(() => bus.Publish("BRITEVEX.ProgressMap", "OpenProgressMap", new OpenProgressMapParams(493, false)));
            }

            // The first map read has no map before it: the wheel starts at once.
            Open("mg-1");
            FeatureLogin.WaitUntil(() => started != null);
            Assert.Equal("mg-1", started.Guid);
            Assert.Null(Find<GrizzlyKingMapSelectionPopup>());

            // With the map before it, the map is shown first; leaving it takes the path step, whose wheel starts.
            _server.Store("machines/493/select", Map(4, "mg-2"));
            Open("mg-2");
            FeatureLogin.WaitUntil(() => Find<GrizzlyKingMapSelectionPopup>() != null);
            _app.Host.Run(() => Find<GrizzlyKingMapSelectionPopup>()._btn_backToGame.Tap());
            FeatureLogin.WaitUntil(() => started != null);
            Assert.Equal("mg-2", started.Guid);
            FeatureLogin.WaitUntil(() => Find<GrizzlyKingMapSelectionPopup>() == null);

            // Once the skin's cache is cleaned the next wheel starts at once again.
            _app.Host.Run(() => bus.Publish("BRITEVEX.ProgressMap", "CleanProgressMapCache", 493));
            Open("mg-3");
            FeatureLogin.WaitUntil(() => started != null);
            Assert.Equal("mg-3", started.Guid);
            Assert.Null(Find<GrizzlyKingMapSelectionPopup>());
            Assert.Equal(3, _server.RequestsTo("machines/493").Count);
        }

        private static string BoatsMap(string guardStatus) =>
            "{\"actions\":[{\"active\":true,\"type\":\"SELL_COMMISSIONS\"}],\"items\":[" +
            "{\"id\":80,\"groupId\":0,\"type\":\"GUARD\",\"status\":\"" + guardStatus + "\",\"level\":0,\"maxLevel\":1}," +
            "{\"id\":81,\"groupId\":2,\"type\":\"BOAT\",\"status\":\"READY\",\"level\":1,\"maxLevel\":3}," +
            "{\"id\":82,\"groupId\":2,\"type\":\"SET_SAIL\",\"status\":\"READY\",\"level\":0,\"maxLevel\":1}," +
            "{\"id\":83,\"groupId\":2,\"type\":\"CONTRACTS\",\"status\":\"READY\",\"level\":0,\"maxLevel\":4}]}";

        /// <summary>Signs in, with the Civil3 machine in the lobby (an adventure room, if said), and opens its map from the slot.</summary>
        private async Task<IEventBusService> OpenTheBoatsMap(bool adventureRoom = false)
        {
            _server.Store("state/values", "{}");
            _session = await FeatureLogin.LogIn(_app, _server);
            _app.Resolve<IGamesProvider>().GamesRepository.UpdateMachinesByType(
                new[] { new MachineModel(new MachineDto { id = 458, name = "Civil3", isAdventureRoom = adventureRoom }) }, "lobby");
            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() =>
            {
                bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext);
                bus.Publish("BRITEVEX.ProgressMap", "OpenProgressMap", new OpenProgressMapParams(458, false));
            });
            FeatureLogin.WaitUntil(() => Find<Civil3MapSelectionPopup>() != null);
            return bus;
        }

        [Fact]
        public async Task ABoatSetsSailOnceThePlayerConfirmsIt()
        {
            _server.Store("machines/458", BoatsMap("BLOCKED"));
            _server.Store("machines/458/select", BoatsMap("BLOCKED"));
            var bus = await OpenTheBoatsMap();
            int? selected = null;
            using var subscription = bus.Subscribe<int>("BRITEVEX.ProgressMap", "SelectProgressMap", skin => selected = skin);

            var popup = Find<Civil3MapSelectionPopup>();
            _app.Host.Run(() => popup._set_sail_2.Tap());
            Assert.Empty(_server.RequestsTo("machines/458/select"));
            _app.Host.Run(() => popup._confirm_itemsbtn_yes.Tap());

            FeatureLogin.WaitUntil(() => selected != null, 8000);
            Assert.Equal(458, selected);
            Assert.Contains("itemId=82", Assert.Single(_server.RequestsTo("machines/458/select")).Query);
        }

        [Fact]
        public async Task TheGuardIsBoughtWithTheSecondCurrencyOnTheMap()
        {
            _server.Store("machines/458", BoatsMap("READY"));
            _server.Store("payment_pages/item_0", "{\"cardHolders\":[{\"positionId\":1,\"cards\":[{\"options\":" +
                "[{\"pageAttributeId\":640,\"paymentPageId\":9,\"cost\":25,\"currencyId\":2}]}]}]}");
            _server.Store("second_currency/buy", "{\"result\":\"Success\"}");
            await OpenTheBoatsMap();

            var popup = Find<Civil3MapSelectionPopup>();
            _app.Host.Run(() => popup._item_0.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => popup._txt_0.TextRenderer.Text) == "25");
            _server.Store("machines/458", BoatsMap("PROGRESS"));
            _app.Host.Run(() => popup._btn_protected_bay.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("machines/458").Count == 2);
            var buy = Uri.UnescapeDataString(Assert.Single(_server.RequestsTo("second_currency/buy")).Body);
            Assert.Contains("page_attribute_id=640", buy);
            Assert.Contains("source=civil3_guard_purchase", buy);
            Assert.Empty(_server.RequestsTo("machines/458/select"));
        }

        /// <summary>The map's info button shows its rules in the map's holder; their close button takes them away.</summary>
        [Fact]
        public async Task TheMapsRulesAreShownFromItsInfoButtonAndClosed()
        {
            _server.Store("machines/458", BoatsMap("BLOCKED"));
            await OpenTheBoatsMap();
            var popup = Find<Civil3MapSelectionPopup>();

            _app.Host.Run(() => popup._btn_0.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => popup._info_holder.Children.OfType<Civil3MapRules>().Any()));
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(popup._info_holder, "btn_close").Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => !popup._info_holder.Children.OfType<Civil3MapRules>().Any()));
            Assert.Empty(_server.RequestsTo("machines/458/select"));
        }

        /// <summary>In an adventure room nothing is bought on the map: the guard's payment page is not asked, and its
        /// confirmation shows the guard as not for sale.</summary>
        [Fact]
        public async Task TheGuardIsNotForSaleOnTheMapOfAnAdventureRoom()
        {
            _server.Store("machines/458", BoatsMap("READY"));
            await OpenTheBoatsMap(adventureRoom: true);

            var popup = Find<Civil3MapSelectionPopup>();
            _app.Host.Run(() => popup._item_0.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => popup._confirm_guard.IsInState("show_0")));
            Assert.Empty(_server.RequestsTo("payment_pages/item_0"));
        }

        /// <summary>Signs in, with the farm machine in the lobby, and opens its map from the slot: its dog house, its first
        /// barn built and its second not yet, and its sale.</summary>
        private async Task<IEventBusService> OpenTheFarmMap(params GameFeature[] segments)
        {
            _server.Store("machines/433", "{\"actions\":[{\"active\":true,\"type\":\"SELL_FARM\"}],\"items\":[" +
                "{\"id\":90,\"groupId\":0,\"type\":\"DOG\",\"status\":\"READY\",\"level\":0,\"maxLevel\":1}," +
                "{\"id\":91,\"groupId\":1,\"type\":\"BARN\",\"status\":\"READY\",\"level\":1,\"maxLevel\":3}," +
                "{\"id\":92,\"groupId\":1,\"type\":\"ANIMALS\",\"status\":\"READY\",\"level\":2,\"maxLevel\":5}," +
                "{\"id\":93,\"groupId\":1,\"type\":\"UNFED_ANIMALS\",\"status\":\"READY\",\"level\":2,\"maxLevel\":5}," +
                "{\"id\":94,\"groupId\":2,\"type\":\"BARN\",\"status\":\"READY\",\"level\":0,\"maxLevel\":1}," +
                "{\"id\":95,\"groupId\":2,\"type\":\"ANIMALS\",\"status\":\"READY\",\"level\":0,\"maxLevel\":5}," +
                "{\"id\":96,\"groupId\":2,\"type\":\"UNFED_ANIMALS\",\"status\":\"READY\",\"level\":0,\"maxLevel\":5}]}");
            _server.Store("state/values", "{}");
            _session = await FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, segments);
            _app.Resolve<IGamesProvider>().GamesRepository.UpdateMachinesByType(new[] { new MachineModel(new MachineDto { id = 433, name = "Farm" }) }, "lobby");
            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() =>
            {
                bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext);
                bus.Publish("BRITEVEX.ProgressMap", "OpenProgressMap", new OpenProgressMapParams(433, false));
            });
            FeatureLogin.WaitUntil(() => Find<FarmMapSelectionPopup>() != null);
            return bus;
        }

        [Fact]
        public async Task TheFarmIsSoldOnceConfirmedAndItsGameStarts()
        {
            _server.Store("machines/433/action", "{\"actions\":[],\"items\":[],\"miniGame\":{\"id\":\"mg-9\",\"type\":\"farm-sale\",\"external\":false}}");
            var bus = await OpenTheFarmMap();
            MiniGameEventData started = null;
            using var subscription = bus.Subscribe<MiniGameEventData>("BRITEVEX.MiniGameService", "StartMinigameByGuid", d => started = d);
            var popup = Find<FarmMapSelectionPopup>();

            _app.Host.Run(() => popup._btn_1.Tap());
            Assert.Empty(_server.RequestsTo("machines/433/action"));
            _app.Host.Run(() => popup._yes.Tap());

            FeatureLogin.WaitUntil(() => started != null, 8000);
            Assert.Equal(("mg-9", 433), (started.Guid, started.SkinId));
            Assert.Contains("actionType=SELL_FARM", Assert.Single(_server.RequestsTo("machines/433/action")).Query);
        }

        /// <summary>A barn not yet built, tapped on the farm map, asks for confirmation; confirmed, it plays its build and the
        /// map sends it as the player's step (the barn's item), then tells the machine its map was chosen on. A built barn
        /// is not offered.</summary>
        [Fact]
        public async Task ABarnTappedOnTheFarmMapIsBuiltOnceConfirmed()
        {
            _server.Store("machines/433/select", "{\"actions\":[],\"items\":[" +
                "{\"id\":94,\"groupId\":2,\"type\":\"BARN\",\"status\":\"PROGRESS\",\"level\":0,\"maxLevel\":1}]}");
            var bus = await OpenTheFarmMap();
            int? selected = null;
            using var subscription = bus.Subscribe<int>("BRITEVEX.ProgressMap", "SelectProgressMap", skin => selected = skin);
            var popup = Find<FarmMapSelectionPopup>();
            Assert.True(_app.Host.Run(() => popup._item_1.Disabled));

            _app.Host.Run(() => popup._item_2.Tap());
            Assert.Empty(_server.RequestsTo("machines/433/select"));
            _app.Host.Run(() => popup._yes.Tap());

            FeatureLogin.WaitUntil(() => selected != null, 15000);
            Assert.Equal(433, selected);
            Assert.Contains("itemId=94", Assert.Single(_server.RequestsTo("machines/433/select")).Query);
            Assert.True(_app.Host.Run(() => popup._item_2.IsInState("build_anim")));
        }

        /// <summary>The empty dog house of a player of the dog's segment is offered on the farm map; tapped, it shows the
        /// gems price of the map's dog payment page, and bought, the map read again shows the dog in it.</summary>
        [Fact]
        public async Task TheDogIsBoughtForItsHouseWithGemsOnTheFarmMap()
        {
            _server.Store("payment_pages/dog", "{\"cardHolders\":[{\"positionId\":1,\"cards\":[{\"options\":" +
                "[{\"pageAttributeId\":650,\"paymentPageId\":9,\"cost\":40,\"currencyId\":2}]}]}]}");
            _server.Store("second_currency/buy", "{\"result\":\"Success\"}");
            await OpenTheFarmMap(GameFeature.Dog);
            var popup = Find<FarmMapSelectionPopup>();
            Assert.True(_app.Host.Run(() => popup._item_0.IsInState("up") && !popup._item_0.Disabled));

            _app.Host.Run(() => popup._item_0.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => popup._txt_0.TextRenderer.Text) == "40");
            _server.Store("machines/433", "{\"actions\":[],\"items\":[{\"id\":90,\"groupId\":0,\"type\":\"DOG\",\"status\":\"READY\",\"level\":1,\"maxLevel\":1}]}");
            _app.Host.Run(() => popup._yes_gem.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => popup._animal_0.IsInState("gem_show")));
            Assert.True(_app.Host.Run(() => popup._item_0.IsInState("dog") && popup._item_0.Disabled));
            Assert.Contains("page_attribute_id=650", Uri.UnescapeDataString(Assert.Single(_server.RequestsTo("second_currency/buy")).Body));
            Assert.Empty(_server.RequestsTo("machines/433/select"));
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
