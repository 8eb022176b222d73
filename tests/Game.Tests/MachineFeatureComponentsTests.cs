using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.Calendar.View;
using BRITEVEX.Cashback.CashbackInSlot.View;
using BRITEVEX.Contracts.Session;
using BRITEVEX.PetBook.View;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The features a machine carries, started by the machine itself: a data-driven machine (23, of a cash slot's components, as
    /// MatrixBonusKindsTests writes it) whose package names the feature's slot component, which hands the feature its setup.
    /// </summary>
    [Collection("App")]
    public sealed class MachineFeatureComponentsTests : IDisposable
    {
        private const string BookScene = "PetBook/pet_book@.object";
        private readonly string _root = Path.Combine(Path.GetTempPath(), "machine-feature-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public MachineFeatureComponentsTests()
        {
            // Machine 23 (a cash slot's, as PetBookTests has it); its slot scene has the calendar's button and its sound, the pet book's store button and its tooltip, the chips' pool text.
            MatrixBonusKindsTests.WriteMachine23(_root, _server);
            File.AppendAllText(Path.Combine(_root, "game23/slot/scene.object"), "\nbuttons/calendar_button:ButtonNode\nsound_calendar_button\nbuttons/open_store_btn:ButtonNode\ntooltip\nchips/pool_value:Monosyne.Scene.V3.BitmapTextNode");
            // The pet book's scenes.
            foreach (var scene in new[] { BookScene, "PetBook/pet_book_info@.object" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(_root, scene)));
                File.WriteAllText(Path.Combine(_root, scene), "");
            }
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        /// <summary>Signs in with the segments given.</summary>
        private IEventBusService LogIn(params GameFeature[] segments) => LogIn(segments, new GameFeatureString[0]);

        /// <summary>Signs in with the segments and features given.</summary>
        private IEventBusService LogIn(GameFeature[] segments, params GameFeatureString[] features)
        {
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, segments, features).GetAwaiter().GetResult();
            _app.Resolve<DynamicConfig.DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
            return _session.Resolve<IEventBusService>();
        }

        private ContainerNode Screen => _app.Resolve<IObservableViewContext>().ViewContext is ViewContext context ? context.View : null;

        private T Find<T>(string id = null) where T : AbstractNode => _app.Host.Run(() => FeatureLogin.Find<T>(Screen, id));

        private ContainerNode _machineView;

        /// <summary>A node of the machine's own scene.</summary>
        private T FindInSlot<T>(string id) where T : AbstractNode => _app.Host.Run(() => FeatureLogin.Find<T>(_machineView, id));

        private void LoadMachine(params string[] components)
        {
            using (_session.Resolve<IEventBusService>().Subscribe<SF.Common.UI.IViewContext>("BRITEVEX.Machines:MachinesActivity", "SceneInitialized", c => _machineView = c.View))
                MatrixBonusKindsTests.LoadMachine(_app, _server, _session, _root, 23, 502, false, components);
        }

        /// <summary>Lists machine 23 in the lobby, with the flags given, in the games repository.</summary>
        private void InLobby(IEventBusService bus, string flags = "")
        {
            _server.Store("lobby", "[{\"id\":23,\"name\":\"m23\",\"resourceId\":23,\"isV3\":true" + flags + "}]");
            _app.Host.Run(() => bus.PublishRequest<EventBus.Events.Data.UnitSerializable>("BRITEVEX.Machines", "UpdateMachinesByGroupId",
                new BRITEVEX.Games.Contracts.UpdateMachinesByTypeCommandParams { MachineType = "lobby", WithRetry = false })).Task.Wait();
        }

        [Fact]
        public void TheMachinesCalendarComponentInitializesTheCalendarWhoseLoadEnablesItsButtonThatOpensIt()
        {
            _server.Store("client/calendar/year-1", "{\"pinDay\":34,\"pinMonth\":2,\"pinDayOfMonth\":3,\"dayFeatures\":[]}");
            _server.Store("client/game/calendar-game", "{\"games\":[]}");
            _server.Store("state/values", "{\"averageTotalBet_23\":25000}");
            // The slot's top panel is up (the top panel is in no file; see the README).
            var bus = LogIn();
            _app.Host.Run(() => bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext));

            LoadMachine("{\"name\":\"CalendarComponent\",\"CalendarId\":\"year-1\",\"CalendarResourceTag\":\"calendar\",\"MonthResourceTag\":\"calendar_month\"," +
                "\"MiniGameId\":\"calendar-game\",\"MiniGameSkinId\":5}");

            // The calendar, set up with the machine's id, reads its state and the machine's average bet; once loaded, the slot's button opens it.
            FeatureLogin.WaitUntil(() => FindInSlot<ButtonNode>("calendar_button")?.Disabled == false &&
                _server.RequestsTo("state/values").Any(r => Uri.UnescapeDataString(r.Query + r.Body).Contains("averageTotalBet_23")));
            _app.Host.Run(() => FindInSlot<ButtonNode>("calendar_button").Tap());
            FeatureLogin.WaitUntil(() => Find<CalendarPopup>() != null);
        }

        [Fact]
        public void TheCalendarClosedAfterAMiniGameThatEndedWithoutRewardsEnablesItsButtonAgain()
        {
            _server.Store("client/calendar/year-1", "{\"pinDay\":34,\"pinMonth\":2,\"pinDayOfMonth\":3,\"dayFeatures\":[]}");
            _server.Store("client/game/calendar-game", "{\"games\":[]}");
            _server.Store("state/values", "{\"averageTotalBet_23\":25000}");
            var bus = LogIn();
            _app.Host.Run(() => bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext));
            LoadMachine("{\"name\":\"CalendarComponent\",\"CalendarId\":\"year-1\",\"CalendarResourceTag\":\"calendar\",\"MonthResourceTag\":\"calendar_month\"," +
                "\"MiniGameId\":\"calendar-game\",\"MiniGameSkinId\":5}");
            FeatureLogin.WaitUntil(() => FindInSlot<ButtonNode>("calendar_button")?.Disabled == false);
            _app.Host.Run(() => FindInSlot<ButtonNode>("calendar_button").Tap());
            Assert.True(FindInSlot<ButtonNode>("calendar_button").Disabled);

            // The wheel's end names no rewards; the calendar is closed after it.
            _app.Host.Run(() => bus.Publish<object>("BRITEVEX.MiniGameService", "BRITEVEX.EvroTecWheelMiniGameFinished", "{}"));
            _app.Host.Run(() => bus.PublishSimple("BRITEVEX.Calendar", "BRITEVEX.CalendarClosed"));
            Assert.Equal(false, FindInSlot<ButtonNode>("calendar_button")?.Disabled);
        }

        [Fact]
        public void TheMachinesPetBookComponentBuildsTheBookFromItsPackageAndItsStoreButtonOpensTheBookAndItsStore()
        {
            _server.Store("client/state", "[{\"name\":\"pets_1\",\"status\":\"IN_PROGRESS\",\"sessionUid\":\"page-1\",\"collections\":[" +
                "{\"id\":0,\"name\":\"pet0\",\"count\":1}],\"rewards\":[],\"storedRewards\":[]}]");
            _server.Store("state/valuesByName", "{}");
            var bus = LogIn();
            var storeAsked = false;
            using var storeSubscription = bus.SubscribeSimple("BRITEVEX.PetBook", "BRITEVEX.OpenPetStore", () => storeAsked = true);
            // The machine is one of the lobby's (the component reads its room from the games repository).
            InLobby(bus);

            // The machine is ready for a spin only once the book it set up has told it that it is built.
            LoadMachine("{\"name\":\"PetBookComponent\",\"petBookResourceTag\":\"pet_book\",\"petBookResourcePath\":\"" + BookScene + "\"," +
                "\"petBookInfoResourcePath\":\"PetBook/pet_book_info@.object\",\"averageTotalBetKey\":\"pet_avg_bet\",\"minPageCount\":1,\"maxPageCount\":1," +
                "\"freeSpinCountKeyFormat\":\"pet_fs_{0}\",\"duplicateCountKeyFormat\":\"pet_dup_{0}\",\"secondCurrencyKey\":1,\"pageItemsKeyFormat\":\"pets_{0}\"," +
                "\"serverPageIds\":[\"1\"],\"itemsPerPageCount\":1,\"linesCount\":20,\"bonusGameType\":\"PetBookFreeSpins\",\"bookComponentsSmartBet\":[]}",
                "{\"name\":\"FaceliftBottomPanelComponent\"}");

            _app.Host.Run(() => FindInSlot<ButtonNode>("open_store_btn").Tap());

            FeatureLogin.WaitUntil(() => Find<PetBookPopup>() != null);
            FeatureLogin.WaitUntil(() => storeAsked);
            Assert.Equal("1", Find<BitmapTextNode>("pages_count").TextRenderer.Text);
        }

        [Fact]
        public void AMachineOpenedWithTheInGameCashbackSegmentShowsTheCashbackPanelWithTheServersStatus()
        {
            LogIn(GameFeature.InGameCashbackPopupSegment);
            _server.Store("users/v2/balance", "{\"balances\":{\"regular\":2500,\"payback\":700,\"goldenBonus\":0}}");
            _server.Store("users/v2/status", "{\"panelType\":\"Payback\",\"statuses\":[{\"type\":\"Payback\",\"expireIn\":3600000,\"balance\":700}]}");

            LoadMachine();

            // The slot asked for it: the panel is on the machine's overlay.
            CashbackInSlotPanel panel = null;
            FeatureLogin.WaitUntil(() => (panel = _app.Host.Run(() => FeatureLogin.Find<CashbackInSlotPanel>(_app.Resolve<IObservableMachineViewContext>().ViewContext.View))) != null);
            Assert.True(_app.Host.Run(() => panel._paybackIconContainer.IsInState("ShowPaybackDeluxe")));
        }

        [Fact]
        public void ASkuManiaMachineFetchesItsWatermarksAndItsAssetsAndShowsItsWelcomePopup()
        {
            var bus = LogIn(new GameFeature[0], GameFeatureString.SkuMania);
            InLobby(bus, ",\"isSkuManiaSlot\":true");
            _server.Store("sku_mania/userId/7/machineId/23/configuration", "{\"watermarks\":[{\"lowBet\":100,\"highBet\":5000,\"assetId\":\"wm-1\",\"probabilities\":[[50]]}]}");
            // The watermarks' pack: their configuration and the welcome popup's two images.
            _server.Store("cdn/wm.png", "PNG");
            var image = _server.BaseUrl.TrimEnd('/') + "/cdn/wm.png";
            _server.Store("assets", new Newtonsoft.Json.Linq.JArray(new Newtonsoft.Json.Linq.JObject
            {
                ["id"] = "wm-1",
                ["data"] = Newtonsoft.Json.Linq.JArray.Parse("[{\"name\":\"icon_watermark_config\",\"type\":3,\"data\":\"{\\\"DetectorConfiguration\\\":{},\\\"SizeAspectRatio\\\":1," +
                    "\\\"AnimationConfiguration\\\":{}}\"},{\"name\":\"welcome_screen_background\",\"type\":2,\"data\":\"" + image + "\"}," +
                    "{\"name\":\"welcome_screen_text\",\"type\":2,\"data\":\"" + image + "\"}]")
            }).ToString());

            LoadMachine();

            // The slot asked for its watermarks and their pack; its welcome popup is shown with the pack's images.
            BRITEVEX.Machines.Slots.Components.SkuMania.UI.SkuManiaWelcomePopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = FindInSlot<BRITEVEX.Machines.Slots.Components.SkuMania.UI.SkuManiaWelcomePopup>(null)) != null &&
                _app.Host.Run(() => FeatureLogin.Find<SF.Common.UI.Controls.V3.ImageStreamNode>(popup, null)) != null);
            Assert.Contains("assetIds=wm-1", _server.RequestsTo("assets").Last().Query);
        }

        [Fact]
        public void TheMachinesChipsBindingComponentShowsItsPrizePoolAndFollowsItsPushes()
        {
            _server.Store("state/valuesByName", "{\"id\":\"pool\",\"amount\":1500}");
            LogIn();

            LoadMachine("{\"name\":\"ChipsBindingComponent\",\"Configs\":[{\"MachineId\":0,\"Settings\":[{\"ResourceId\":\"pool_value\",\"RootScene\":\"ReelScene\"," +
                "\"ControlType\":\"BitmapText\",\"ChipsSettings\":{\"StateKey\":\"pool\",\"GroupId\":\"pools\"},\"UpdateImmediately\":true}]}]}");

            // The pool read for this machine is shown, then the pool the server pushes for its group.
            string Pool() => FindInSlot<BitmapTextNode>("pool_value")?.TextRenderer.Text;
            FeatureLogin.WaitUntil(() => Pool() == "1,500");
            Assert.Contains("\"gameId\": 23", Uri.UnescapeDataString(_server.RequestsTo("state/valuesByName").Last().Body));
            _server.Push("messaging", "{\"id\":\"p1\",\"type\":\"chips.collecting.update.pools\",\"payload\":{\"prizePools\":[{\"id\":\"pool\",\"amount\":2500}]}}");
            FeatureLogin.WaitUntil(() => Pool() == "2,500");
        }

        public void Dispose()
        {
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
