/*
 * Checks the legacy flow run over the guest route. It should return a GameSession built from the
 * guest login and publish UserLoggedIn and then SessionChanged on the SessionEventAggregator. The
 * constructor subscribes to both and records each publication in order, and a refused login must
 * record nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Authentication.Exceptions;
using BRITEVEX.Authentication.Legacy.Flow;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Standalone.Flow;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Shared;
using BRITEVEX.Shared.Common.Model;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The legacy flow (033) in the started program: a login through a chosen route becomes the game
    /// session, and the login is announced, as 074's login controller runs it with the guest route.
    /// </summary>
    [Collection("App")]
    public sealed class AuthenticationLegacyTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Filled in publication order, so assertions check which events were published and in what
        /// order.
        /// </summary>
        private readonly List<string> _announced = new List<string>();

        public AuthenticationLegacyTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            var events = _app.Resolve<SessionEventAggregator>();
            // Subscribed right after start, before any sign-in, so every publication of the test
            // is captured.
            events.UserLoggedIn.Subscribe(session => _announced.Add("UserLoggedIn " + session.UserId));
            events.SessionChanged.Subscribe(session => _announced.Add("SessionChanged " + session.SessionId));
        }

        /// <summary>
        /// The legacy flow takes the route it runs as an argument; here it is the guest flow, with
        /// no cancellation.
        /// </summary>
        private Task<GameSession> SignIn() =>
            _app.Resolve<ILegacyAuthenticationFlow>().Authenticate(_app.Resolve<IStandaloneAuthenticationFlow>(), CancellationToken.None);

        [Fact]
        public async Task A_guest_login_becomes_the_game_session_and_is_announced()
        {
            var session = await SignIn();

            Assert.Same(LoginMode.Standalone, session.LoginMode);
            Assert.Null(session.Session.UserSnId);
            // A guest login carries no social-network id and the Android standalone client type.
            Assert.Equal(SF.Common.Env.ClientType.AndroidGoogleStandalone, session.Session.ClientType);
            Assert.Equal(_app.Resolve<ISessionTokenProvider>().SessionToken, session.Session.SessionToken);
            Assert.False(string.IsNullOrEmpty(session.UserId));
            // Exactly one of each event, with the login announced before the session change.
            Assert.Equal(new[] { "UserLoggedIn " + session.UserId, "SessionChanged " + session.SessionId }, _announced);
        }

        [Fact]
        public async Task A_refused_login_announces_nothing()
        {
            // A minimum version above the program's makes the login service refuse the client.
            _server.Login.MinimumClientVersion = "999.0";

            await Assert.ThrowsAsync<UnsupportedClientVersionException>(SignIn);

            Assert.Empty(_announced);
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
