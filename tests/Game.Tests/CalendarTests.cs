using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Calendar.API.Dto;
using BRITEVEX.Calendar.View;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Events.Minigame;
using BRITEVEX.Payments.API.Model;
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
    /// 125's in-slot calendar in the started program, started by its feature starter in the signed-in session: a slot
    /// whose top panel is up initializes its calendar; a day's mini-game waiting for the player opens the calendar on
    /// the pin's month and starts the game; once the game ends the calendar's new state (from the calendar service)
    /// moves the pin to the day reached.
    /// </summary>
    [Collection("App")]
    public sealed class CalendarTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "calendar-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public CalendarTests()
        {
            // The calendar's wheel's scene (the one-click host's EvroTec wheel): its spin button.
            var wheel = Path.Combine(_root, "WheelGameModule/FunPointsWheel/game/scene@.object");
            Directory.CreateDirectory(Path.GetDirectoryName(wheel));
            File.WriteAllText(wheel, "main/item_0:ButtonNode");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        private ContainerNode Screen => _app.Resolve<IObservableViewContext>().ViewContext is ViewContext context ? context.View : null;

        private T Find<T>(string id = null) where T : AbstractNode => _app.Host.Run(() => FeatureLogin.Find<T>(Screen, id));

        private static string State(int pinDayOfMonth) =>
            "{\"pinDay\":" + (31 + pinDayOfMonth) + ",\"pinMonth\":2,\"pinDayOfMonth\":" + pinDayOfMonth + ",\"dayFeatures\":[" +
            "{\"day\":45,\"month\":2,\"dayOfMonth\":14,\"features\":[\"YELLOW\"]}]}";

        /// <summary>The day's game is the slot's calendar component's (its MiniGameId and MiniGameSkinId as it gives them,
        /// "69_Fun" and 453): the EvroTec store's fun points wheel, played by the one-click mini-game host; its end moves the
        /// pin.</summary>
        [Fact]
        public async Task TheDaysMiniGameIsPlayedInTheCalendarAndThePinMovesToTheDayReached()
        {
            const string game = "client/game/69_Fun";
            _server.Store("client/calendar/year-1", State(3));
            // The wheel waiting: the type's game of the calendar's skin (started by type once the average bet is known).
            _server.Store(game, "{\"games\":[{\"gameId\":\"mg-1\",\"type\":\"69_Fun\",\"info\":{\"featureId\":\"453\"}}]}");
            // The wheel: wedge i pays 10(i+1) fun points and moves the pin to day i of the week; the spin stops on wedge 2.
            var wedges = string.Join(",", Enumerable.Range(0, 7).Select(i =>
                $"{{\"wedgeId\":{i},\"rewards\":[{{\"info\":{{\"skuId\":157,\"skuValue\":{10 * (i + 1)}}}}},{{\"info\":{{\"skuId\":149,\"skuData\":{{\"dayOfWeek\":{i}}}}}}}]}}"));
            _server.Enqueue(game + "/mg-1", 200, "{\"gameId\":\"mg-1\",\"info\":{},\"wedges\":[" + wedges + "]}");
            _server.Enqueue(game + "/mg-1", 200, "{\"wedgeId\":2,\"rewards\":[{\"info\":{\"skuId\":149,\"skuData\":{\"dayOfWeek\":2}}}]}");
            _server.Store("state/values", "{\"avg_bet\":25000}");
            _session = await FeatureLogin.LogIn(_app, _server);
            var bus = _session.Resolve<IEventBusService>();
            var finishedAnimation = false;
            using var finishSubscription = bus.Subscribe<bool>("BRITEVEX.Calendar", "BRITEVEX.FinishedMiniGameAnim", _ => finishedAnimation = true);
            // The wheel's holder, in the features' root view.
            var root = ((ViewContext)_session.Resolve<BRITEVEX.Orchestrator.Registration.IModulesOrchestrator>().RootViewContext).View;
            _app.Host.Run(() => root.AddChild(new ContainerNode(root.Game) { Id = "holder_wheelGame" }));

            _app.Host.Run(() =>
            {
                // The slot's top panel is up, then the slot's calendar component starts.
                bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext);
                bus.Publish("BRITEVEX.Calendar", "BRITEVEX.CalendarComponentInitialized",
                    new CalendarInitDataDto("year-1", "calendar", "calendar_month", 77, "avg_bet", "69_Fun", 453, 0, 0, false));
            });

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<AbstractNode>(root, "funPoint_6") is var n && n != null
                ? (n as BitmapTextNode ?? n.FindByType<BitmapTextNode>().FirstOrDefault())?.Text : null) == "70", 15000);
            var calendar = Find<CalendarPopup>();
            Assert.Equal((1, 3), (calendar.MonthId, calendar.PinDayOfMonth));
            Assert.Equal("25,000", Find<BitmapTextNode>("average_bet").TextRenderer.Text);

            _server.Store("client/calendar/year-1", State(9));
            var stateReads = _server.RequestsTo("client/calendar/year-1").Count;
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => root.BfSearch<WidgetNode>("item_0")?.Tap());
                return _server.RequestsTo(game + "/mg-1").Count == 2;
            }, 10000);

            FeatureLogin.WaitUntil(() => finishedAnimation, 30000);
            Assert.Equal(9, calendar.PinDayOfMonth);
            Assert.Equal(stateReads + 1, _server.RequestsTo("client/calendar/year-1").Count);
        }

        [Fact]
        public async Task APurchaseFromTheCalendarsStoreShowsTheDaysItAdded()
        {
            _server.Store("client/calendar/year-1", State(3));
            _server.Store("client/game/calendar-game", "{\"games\":[]}");
            _server.Store("state/values", "{\"avg_bet\":25000}");
            _session = await FeatureLogin.LogIn(_app, _server);
            var bus = _session.Resolve<IEventBusService>();
            var storeOpened = false;
            using var storeSubscription = bus.SubscribeSimple("BRITEVEX.InGameStoreTopic", "BRITEVEX.ShowInGameStore", () => storeOpened = true);
            _app.Host.Run(() =>
            {
                bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext);
                bus.Publish("BRITEVEX.Calendar", "BRITEVEX.CalendarComponentInitialized",
                    new CalendarInitDataDto("year-1", "calendar", "calendar_month", 77, "avg_bet", "calendar-game", 5, 0, 0, false));
            });
            FeatureLogin.WaitUntil(() => _server.RequestsTo("state/values").Any());

            // The player opens the calendar from the slot's top panel, then its store.
            _app.Host.Run(() => bus.Publish("BRITEVEX.Calendar", "BRITEVEX.CalendarButtonPressed", true));
            FeatureLogin.WaitUntil(() => Find<CalendarPopup>() != null);
            _app.Host.Run(() => Find<ButtonNode>("funPoints_button").Tap());
            FeatureLogin.WaitUntil(() => storeOpened);

            // The purchase adds a special day in the shown month.
            _server.Store("client/calendar/year-1", "{\"pinDay\":34,\"pinMonth\":2,\"pinDayOfMonth\":3,\"dayFeatures\":[" +
                "{\"day\":45,\"month\":2,\"dayOfMonth\":14,\"features\":[\"YELLOW\"]},{\"day\":51,\"month\":2,\"dayOfMonth\":20,\"features\":[\"BLUE\"]}]}");
            _app.Host.Run(() => bus.Publish("BRITEVEX.InGameStoreTopic", "BRITEVEX.InGameStoreClosed", true));

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Find<ControlNode>("day_calendar_20")?.IsInState("special_day") == true));
            Assert.NotEqual(true, _app.Host.Run(() => Find<ControlNode>("day_calendar_21")?.IsInState("special_day")));
        }

        [Fact]
        public async Task FunPointsThePlayerGetsWhileTheCalendarIsOpenAreShownOnIt()
        {
            _server.Store("client/calendar/year-1", State(3));
            _server.Store("client/game/calendar-game", "{\"games\":[]}");
            _server.Store("state/values", "{\"avg_bet\":25000}");
            _session = await FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.SlotoBucks });
            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() =>
            {
                bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext);
                // This calendar's store sells for fun points.
                bus.Publish("BRITEVEX.Calendar", "BRITEVEX.CalendarComponentInitialized",
                    new CalendarInitDataDto("year-1", "calendar", "calendar_month", 77, "avg_bet", "calendar-game", 5, 0, (int)CurrencyId.FunPoints, false));
            });
            FeatureLogin.WaitUntil(() => _server.RequestsTo("state/values").Any());
            _app.Host.Run(() => bus.Publish("BRITEVEX.Calendar", "BRITEVEX.CalendarButtonPressed", true));
            FeatureLogin.WaitUntil(() => Find<CalendarPopup>() != null);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Find<BitmapTextNode>("balance_funPoints").TextRenderer.Text) == "0");

            // The server pushes the player's new fun points balance (a purchase, a win).
            _server.Push("messaging", "{\"id\":\"f1\",\"type\":\"ips.balance.update\",\"payload\":{\"delta\":1500,\"newBalance\":1500," +
                "\"timestamp\":1000,\"currencyId\":" + (int)CurrencyId.FunPoints + ",\"eventType\":\"PURCHASE\"}}");

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Find<BitmapTextNode>("balance_funPoints").TextRenderer.Text) == "1,500");
        }

        [Fact]
        public async Task ACalendarWhoseStoreCurrencyIsNoneKnownShowsTheFunPointsThePlayerGets()
        {
            _server.Store("client/calendar/year-1", State(3));
            _server.Store("client/game/calendar-game", "{\"games\":[]}");
            _server.Store("state/values", "{\"avg_bet\":25000}");
            _session = await FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.SlotoBucks });
            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() =>
            {
                bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext);
                // The slot's calendar component gives its default store currency, which names no currency.
                bus.Publish("BRITEVEX.Calendar", "BRITEVEX.CalendarComponentInitialized",
                    new CalendarInitDataDto("year-1", "calendar", "calendar_month", 77, "avg_bet", "calendar-game", 5, 0, 0, false));
            });
            FeatureLogin.WaitUntil(() => _server.RequestsTo("state/values").Any());
            _app.Host.Run(() => bus.Publish("BRITEVEX.Calendar", "BRITEVEX.CalendarButtonPressed", true));
            FeatureLogin.WaitUntil(() => Find<CalendarPopup>() != null);

            _server.Push("messaging", "{\"id\":\"f3\",\"type\":\"ips.balance.update\",\"payload\":{\"delta\":1500,\"newBalance\":1500," +
                "\"timestamp\":1000,\"currencyId\":" + (int)CurrencyId.FunPoints + ",\"eventType\":\"PURCHASE\"}}");

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Find<BitmapTextNode>("balance_funPoints").TextRenderer.Text) == "1,500");
        }

        /// <summary>
        /// The store tells the cheapest fun points price of its offers; with no mini-game waiting and a balance that
        /// covers that price, the calendar opened shows its store tooltip.
        /// </summary>
        [Fact]
        public async Task TheCalendarOpenedWithFunPointsForTheStoresCheapestOfferShowsTheStoreTooltip()
        {
            _server.Store("client/calendar/year-1", State(3));
            _server.Store("client/game/calendar-game", "{\"games\":[]}");
            _server.Store("state/values", "{\"avg_bet\":25000}");
            _session = await FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.SlotoBucks });
            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() =>
            {
                bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext);
                bus.Publish("BRITEVEX.Calendar", "BRITEVEX.CalendarComponentInitialized",
                    new CalendarInitDataDto("year-1", "calendar", "calendar_month", 77, "avg_bet", "calendar-game", 5, 0, (int)CurrencyId.FunPoints, false));
            });
            FeatureLogin.WaitUntil(() => _server.RequestsTo("state/values").Any());
            _server.Push("messaging", "{\"id\":\"f2\",\"type\":\"ips.balance.update\",\"payload\":{\"delta\":1500,\"newBalance\":1500," +
                "\"timestamp\":1000,\"currencyId\":" + (int)CurrencyId.FunPoints + ",\"eventType\":\"PURCHASE\"}}");
            FeatureLogin.WaitUntil(() => _session.Resolve<BRITEVEX.SecondCurrency.API.ISecondCurrencyBalanceService>().GetCurrencyBalance(CurrencyId.FunPoints) == 1500);
            // The store's cheapest offer, as the store tells it once its offers are loaded.
            _app.Host.Run(() => bus.Publish("BRITEVEX.InGameStoreTopic", "BRITEVEX.MinFunPointsPrice", 1000d));

            _app.Host.Run(() => bus.Publish("BRITEVEX.Calendar", "BRITEVEX.CalendarButtonPressed", true));

            FeatureLogin.WaitUntil(() => Find<CalendarPopup>() != null);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Find<ControlNode>("toolTip").Hidden) == false);
            Assert.True(_app.Host.Run(() => Find<ControlNode>("toolTip").IsInState("show")));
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
