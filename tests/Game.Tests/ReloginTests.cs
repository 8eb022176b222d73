/*
 * Runs a silent re-login end to end: each test signs in, opens the "Authenticated" scope holding
 * the game session, asks for a re-login through a bus command, then checks the refresh requests
 * GameServerStandIn recorded, the session id and the SessionChanged publications. The server's
 * base URL goes into the environment before the app starts, LogIn must come before AskForRelogin
 * because the command proxy is resolved from the scope LogIn returns, and Dispose stops the app
 * before the server and clears the variable for the next test in the collection.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Authentication.Legacy.Flow;
using BRITEVEX.Authentication.Standalone.Flow;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Relogin.API.Events;
using BRITEVEX.Relogin.API.Settings;
using BRITEVEX.Shared;
using BRITEVEX.Shared.Common.Model;
using EventBus.Extensions.RemoteApi;
using SF.Common.Model;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Silent re-login (097) in the started program. The login controllers are not in the build: a test
    /// signs in as the guest through the legacy flow and opens the "Authenticated" scope with the game
    /// session, as the login does; then it asks for a re-login on the bus as 055's callers do.
    /// </summary>
    [Collection("App")]
    public sealed class ReloginTests : IDisposable
    {
        /// <summary>
        /// Started in a field initializer so its BaseUrl exists when the constructor hands it to
        /// the app.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Collects every session published on SessionChanged after LogIn subscribes; a successful
        /// re-login must add exactly one entry, and a skipped or failed one none.
        /// </summary>
        private readonly List<ServerSession> _changed = new List<ServerSession>();

        public ReloginTests()
        {
            // Set before TestApp.Start so the app is started pointing at this test's server.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        private async Task<ILifetimeScope> LogIn()
        {
            var session = await _app.Resolve<ILegacyAuthenticationFlow>()
                .Authenticate(_app.Resolve<IStandaloneAuthenticationFlow>(), CancellationToken.None);
            // Subscribing only after Authenticate has finished keeps anything published during the
            // first sign-in out of _changed.
            _app.Resolve<SessionEventAggregator>().SessionChanged.Subscribe(_changed.Add);
            // The session is registered as its own type so the tests can resolve GameSession
            // directly, and also as IGameSession.
            return _app.Container.BeginLifetimeScope("Authenticated", b => b.RegisterInstance(session).AsSelf().As<IGameSession>());
        }

        /// <summary>
        /// WaitAsync throws a TimeoutException after ten seconds, so a command that never completes
        /// fails the test instead of hanging it.
        /// </summary>
        private static Task AskForRelogin(ILifetimeScope scope) =>
            scope.Resolve<EventBusCommandsProxy<object, ReloginCommandParams>>()
                .Execute("BRITEVEX.Relogin", "ReloginEvent", new ReloginCommandParams { Source = "test" })
                .WaitAsync(TimeSpan.FromSeconds(10));

        [Fact]
        public async Task A_relogin_asked_for_on_the_bus_signs_in_again_and_publishes_the_new_session()
        {
            using (var scope = await LogIn())
            {
                var session = scope.Resolve<GameSession>();
                // Kept so the test can check that the re-login replaced it.
                var before = session.SessionId;

                await AskForRelogin(scope);

                // Signed in again with the saved refresh token; the game session now has the new session.
                Assert.Single(_server.RequestsTo("refresh"));
                Assert.NotEqual(before, session.SessionId);
                // The one published session must be the very object the game session now holds.
                Assert.Same(session.Session, Assert.Single(_changed));
                Assert.Equal(scope.Resolve<BRITEVEX.Authentication.Model.ISessionTokenProvider>().SessionToken, session.Session.SessionToken);
                // The in-progress flag has to be cleared once the command has finished.
                Assert.False(scope.Resolve<ReloginExecutorSettings>().IsSilentReloginInProgress);
            }
        }

        [Fact]
        public async Task A_skipped_or_failed_relogin_leaves_the_session_as_it_was()
        {
            using (var scope = await LogIn())
            {
                var session = scope.Resolve<GameSession>();
                var before = session.SessionId;
                var settings = scope.Resolve<ReloginExecutorSettings>();

                // With the skip flag set, the command completes without a refresh request.
                settings.IsSilentReloginSkipped = true;
                await AskForRelogin(scope);
                Assert.Empty(_server.RequestsTo("refresh"));

                settings.IsSilentReloginSkipped = false;
                // With the user blocked, the next command sends one refresh request, yet the
                // session stays as it was.
                _server.Login.Block(session.UserId);
                await AskForRelogin(scope);
                Assert.Single(_server.RequestsTo("refresh"));

                // Neither attempt changes the session id or publishes a session, and the
                // in-progress flag ends up false.
                Assert.Equal(before, session.SessionId);
                Assert.Empty(_changed);
                Assert.False(settings.IsSilentReloginInProgress);
            }
        }

        public void Dispose()
        {
            // The app goes first, then the server it was talking to, then the variable, so the
            // next test starts without it.
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
