/*
 * Calls ICalendarApi.GetCalendarState in a scope tagged "Authenticated" that holds a GameSession
 * for player "7" and session "s-1". One test checks the parsed calendar and that the single GET
 * carries both ids in its query. The other checks that a 503 makes the call throw
 * NoResponseException after exactly one request. Each test opens and disposes its own scope, so no
 * state carries over between them.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using ApiCommunication.Network;
using Autofac;
using BRITEVEX.Calendar.API.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Shared.Common.Model;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 037's calendar call from the started program: ICalendarApi in a signed-in session (the "Authenticated"
    /// scope with the game session, as the login opens it) against the server stand-in.
    /// </summary>
    [Collection("App")]
    public sealed class CalendarApiTests : IDisposable
    {
        /// <summary>
        /// This is the path the API requests for the calendar id "spring" used in both tests.
        /// </summary>
        private const string CalendarPath = "client/calendar/spring";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public CalendarApiTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        /// <summary>
        /// Builds the signed-in scope directly from the container rather than through a full login.
        /// Only the session registration is added.
        /// </summary>
        private ILifetimeScope LogIn() =>
            _app.Container.BeginLifetimeScope("Authenticated", b => b.RegisterInstance(new GameSession("7", "s-1")).As<IGameSession>());

        [Fact]
        public async Task The_players_calendar_comes_from_the_server_for_the_sessions_player()
        {
            _server.Store(CalendarPath, "{\"pinDay\":3,\"pinMonth\":4,\"pinDayOfMonth\":12," +
                "\"dayFeatures\":[{\"day\":3,\"month\":4,\"dayOfMonth\":12,\"features\":[\"coins\",\"minigame\"],\"userEvent\":true}]}");

            using (var scope = LogIn())
            {
                var calendar = await scope.Resolve<ICalendarApi>().GetCalendarState("spring");

                Assert.Equal((3, 4, 12), (calendar.pinDay, calendar.pinMonth, calendar.pinDayOfMonth));
                var day = Assert.Single(calendar.dayFeatures);
                Assert.Equal(new[] { "coins", "minigame" }, day.features);
                Assert.True(day.userEvent);
                var request = _server.RequestsTo(CalendarPath).Single();
                Assert.Equal("GET", request.Method);
                var query = HttpUtility.ParseQueryString(request.Query);
                // The ids in the query come from the registered GameSession, not from the call's
                // arguments.
                Assert.Equal(("7", "s-1"), (query["userId"], query["sessionId"]));
            }
        }

        [Fact]
        public async Task A_server_error_fails_the_call_without_a_retry()
        {
            // The queued 503 answers the first request. The stored success after it would answer a
            // second one, so a retry would succeed instead of throwing.
            _server.Enqueue(CalendarPath, 503);
            _server.Store(CalendarPath, "{\"pinDay\":3}");

            using (var scope = LogIn())
            {
                await Assert.ThrowsAsync<NoResponseException>(() => scope.Resolve<ICalendarApi>().GetCalendarState("spring"));

                // Exactly one recorded request shows that the call did not retry after the 503.
                Assert.Single(_server.RequestsTo(CalendarPath));
            }
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
