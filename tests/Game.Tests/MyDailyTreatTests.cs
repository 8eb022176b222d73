/*
 * Tests of the daily treat flow, run against a started app and a local test server whose answers
 * are stored per path before signing in. A sign-in with the daily treat feature starts the flow,
 * which reads the claim and calendar and offers today's bonus. Tapping collect sends the collect
 * request and credits the coins. The tests raise the scenes' animationFinished events by hand to
 * move from popup to popup and wait on each step. The bus request WaitUntilCalendarShown reports
 * when the flow's screens are done. The session scope, created by sign-in, is disposed on the host
 * thread before the app.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.CoinsFlyAnimation;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.MyDailyTreat.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Extensions;
using SF.Common.UI.EventFilter;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's daily treats in the started program, started by their feature starter in the signed-in session when the
    /// player's features hold "daily-treats.feature-available": once the arena is ready, the day's claim and calendar
    /// from the daily treats service, today's treat offered and collected as the player's bonus, the calendar, and the
    /// month-end screen once the last treat is in, or the week-end screen once a week's last treat is in.
    /// </summary>
    [Collection("App")]
    public sealed class MyDailyTreatTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "daily-treat-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Assigned only by sign-in, so it stays null when a test fails earlier; Dispose checks for
        /// that.
        /// </summary>
        private ILifetimeScope _session;

        public MyDailyTreatTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        /// <summary>
        /// Gives null instead of throwing when the current context is not a ViewContext.
        /// </summary>
        private ContainerNode Screen => _app.Resolve<IObservableViewContext>().ViewContext is ViewContext context ? context.View : null;

        private T Find<T>(string id) where T : AbstractNode => _app.Host.Run(() => FeatureLogin.Find<T>(Screen, id));

        /// <summary>
        /// A two-day page with day 0 collected and day 1 (bonusId t-1) in the given status. With
        /// totalPages 1, day 1 is the calendar's last treat and the month-end follows. With 2, it
        /// is only the page's last, so the week-end follows.
        /// </summary>
        private static string Calendar(string todaysStatus, int totalPages = 1) =>
            "{\"currentPageIndex\":0,\"totalPages\":" + totalPages + ",\"pageSize\":2,\"expireTs\":4102444800000,\"bonuses\":[" +
            "{\"bonusIndex\":0,\"status\":\"collected\",\"bonusId\":\"t-0\",\"rewards\":[{\"skuId\":0}]}," +
            "{\"bonusIndex\":1,\"status\":\"" + todaysStatus + "\",\"bonusId\":\"t-1\",\"rewards\":[{\"skuId\":0}]}]}";

        private async Task SignInAndEnterTheLobby()
        {
            _session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.MyDailyTreat);
        }

        private async Task CollectTodaysTreat(int totalPages)
        {
            _server.Store("daily_treats/users/claim", "{\"active\":true}");
            _server.Store("daily_treats/users", Calendar("active", totalPages));
            // The bonus id matches the calendar's day 1 and the collect path below; both carry
            // 5000 coins.
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"t-1\",\"bonusType\":\"MyDailyTreatGift\"," +
                "\"skuUnits\":[{\"skuId\":\"Coins\",\"skuData\":{\"amount\":5000}}]}]}");
            _server.Store("user_bonuses/t-1/collect", "{\"skuUnitResults\":[{\"skuUnit\":{\"skuId\":\"Coins\",\"skuData\":{\"amount\":5000}}}]}");
            await SignInAndEnterTheLobby();
            // The balance object is kept so later reads see its live values.
            var balance = _session.Resolve<IBalanceProvider>().Balance;
            var before = balance.RealBalance;

            FeatureLogin.WaitUntil(() => Find<MyDailyTreatCollectRewardPopup>(null) != null);
            _app.Host.Run(() => Find<ButtonNode>("btnCollect").Tap());
            FeatureLogin.WaitUntil(() => _server.RequestsTo("user_bonuses/t-1/collect").Any());
            // The collect request names the bonus type in its body.
            Assert.Contains("bonusType=DailyTreats", _server.RequestsTo("user_bonuses/t-1/collect").Single().Body);
            // The real balance rises by exactly the 5000 coins of the collect answer.
            FeatureLogin.WaitUntil(() => balance.RealBalance == before + 5000);
            // The coins fly from the popup (the framework's coin-fly animation stand-in, started with the program,
            // tells it ended) and the collect, which waited for that end, goes on: the shown balance takes the coins.
            FeatureLogin.WaitUntil(() => balance.Delta == 0);
            Assert.Single(_app.Resolve<CoinsFlyAnimationStandIn>().Requests);
            // The popup hides once the treat is in, and its hide animation ends.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Find<ControlNode>("CollectTreatPopup").IsInState("hide")));
            // The gems indicator's animation end is raised by hand; only after it does the
            // calendar popup appear.
            _app.Host.Run(() => SceneEvents.Raise(Find<ContainerNode>("gemsIndicatorObject"), "animationFinished"));
            FeatureLogin.WaitUntil(() => Find<MyDailyTreatCalendarPopup>(null) != null);
        }

        [Fact]
        public async Task TodaysTreatIsCollectedAndTheCalendarAndMonthEndAreShown()
        {
            await CollectTodaysTreat(1);
            _app.Host.Run(() => Find<ButtonNode>("btnClose").Tap());
            // Closing the calendar and ending its animation leads to the month-end popup when
            // totalPages is 1.
            _app.Host.Run(() => SceneEvents.Raise(Find<ControlNode>("calendar"), "animationFinished"));

            FeatureLogin.WaitUntil(() => Find<MyDailyTreatFinishMonthPopup>(null) != null);
            // Started while the month-end popup is up, the request stays pending until that popup
            // is closed.
            var waited = _session.Resolve<IEventBusService>().PublishSimpleRequest("BRITEVEX.MyDailyTreat", "WaitUntilCalendarShown");
            Assert.False(waited.IsCompleted);
            _app.Host.Run(() => Find<MyDailyTreatFinishMonthPopup>(null)._btnClose.Tap());
            FeatureLogin.WaitUntil(() => waited.IsCompleted);
            Assert.Null(Find<MyDailyTreatFinishMonthPopup>(null));
        }

        [Fact]
        public async Task TheWeeksLastTreatCollectedShowsTheWeekEndClosedWithNoMonthEnd()
        {
            await CollectTodaysTreat(2);
            var calendar = Find<ControlNode>("calendar");
            // On a week's last treat the calendar itself shows the week-end state, and its close
            // button moves it to hideFinishWeek.
            Assert.True(_app.Host.Run(() => calendar.IsInState("showFinishWeek")));
            _app.Host.Run(() => Find<ButtonNode>("btnClose").Tap());
            Assert.True(_app.Host.Run(() => calendar.IsInState("hideFinishWeek")));
            _app.Host.Run(() => SceneEvents.Raise(calendar, "animationFinished"));

            // WaitAsync throws TimeoutException if the flow has not finished within 5 seconds.
            await _session.Resolve<IEventBusService>().PublishSimpleRequest("BRITEVEX.MyDailyTreat", "WaitUntilCalendarShown").WaitAsync(TimeSpan.FromSeconds(5));
            Assert.Null(Find<MyDailyTreatCalendarPopup>(null));
            Assert.Null(Find<MyDailyTreatFinishMonthPopup>(null));
        }

        [Fact]
        public async Task NoTreatIsOfferedWhenTodaysIsCollectedAndAssetsWaitForLevelTwo()
        {
            _server.Store("daily_treats/users/claim", "{\"active\":true}");
            _server.Store("daily_treats/users", Calendar("collected"));
            _server.Store("user_bonuses", "{\"bonuses\":[]}");
            await SignInAndEnterTheLobby();

            await _session.Resolve<IEventBusService>().PublishSimpleRequest("BRITEVEX.MyDailyTreat", "WaitUntilCalendarShown").WaitAsync(TimeSpan.FromSeconds(5));
            // With today's treat already collected, the calendar is read once and no collect popup
            // is offered.
            Assert.Single(_server.RequestsTo("daily_treats/users"));
            Assert.Null(Find<MyDailyTreatCollectRewardPopup>(null));
            var assets = _app.Resolve<IRemoteAssetsHandler>();
            Assert.False(assets.IsAssetsAvailable("my_daily_treat"));

            // Only a level-up to 2 makes the flow's remote assets available.
            _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:LevelUp", "LevelUpFinished", 2));
            FeatureLogin.WaitUntil(() => assets.IsAssetsAvailable("my_daily_treat"));
        }

        public void Dispose()
        {
            // The session is disposed on the host thread, before the app that owns it.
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
