/*
 * Checks the login service's sign-in chain as the guest flow runs it. The first sign-in registers
 * and logs in, and later sign-ins send the saved refresh token. A refused refresh token falls back
 * to registering the device again. Server refusals raise the mapped exceptions and leave any
 * stored session as it was.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Authentication.Exceptions;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Standalone.Flow;
using Newtonsoft.Json.Linq;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The login service's sign-in chain (030) in the started program, run by the guest sign-in as its
    /// callers run it: the saved refresh token first, registration when there is none or it is refused,
    /// and the login service's refusals mapped to their exceptions.
    /// </summary>
    [Collection("App")]
    public sealed class AuthenticationTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public AuthenticationTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        private Task<LoginSession> SignIn() => _app.Resolve<IStandaloneAuthenticationFlow>().Authenticate();

        [Fact]
        public async Task Signing_in_again_uses_the_saved_refresh_token()
        {
            var first = await SignIn();

            var second = await SignIn();

            // These counts cover both sign-ins, so the second sign-in neither registered nor
            // logged in again; it used the refresh request.
            Assert.Single(_server.RequestsTo("register/android"));
            Assert.Single(_server.RequestsTo("login"));
            Assert.Equal(first.RefreshToken, (string)JObject.Parse(_server.RequestsTo("refresh").Single().Body)["refreshToken"]);
            Assert.Equal(first.UserId, second.UserId);
            // The refresh gives the same user a new session.
            Assert.NotEqual(first.SessionId, second.SessionId);
            Assert.Equal(second.SessionToken, _app.Resolve<ISessionTokenProvider>().SessionToken);
            Assert.Equal(second.RefreshToken, _app.Resolve<IRefreshTokenStorage>().RefreshToken);
        }

        [Fact]
        public async Task A_refused_refresh_token_falls_back_to_registration()
        {
            var first = await SignIn();
            // Replaces the saved refresh token with one the server never issued.
            _app.Resolve<IRefreshTokenStorage>().RefreshToken = "rt-the-server-never-gave";

            var second = await SignIn();

            Assert.Single(_server.RequestsTo("refresh"));
            // Two registrations: the first sign-in's and the fallback after the refused refresh;
            // both resolve to the same device user.
            Assert.Equal(2, _server.RequestsTo("register/android").Count);
            Assert.Equal(first.UserId, second.UserId);
            Assert.Equal(second.RefreshToken, _app.Resolve<IRefreshTokenStorage>().RefreshToken);
        }

        [Fact]
        public async Task Refused_logins_raise_the_mapped_errors_and_save_no_session()
        {
            _server.Login.MinimumClientVersion = "999.0";
            await Assert.ThrowsAsync<UnsupportedClientVersionException>(SignIn);
            Assert.False(_app.Resolve<ISessionTokenStorage>().HasSessionToken);

            // Null removes the version floor, so the next sign-in succeeds.
            _server.Login.MinimumClientVersion = null;
            var session = await SignIn();
            _server.Login.Block(session.UserId);
            // The refresh is refused too, so the device registers again, which a blocked user may not.
            await Assert.ThrowsAsync<UserIsBlockedException>(SignIn);
            // The failed sign-in did not overwrite the session token stored by the earlier
            // successful one.
            Assert.Equal(session.SessionToken, _app.Resolve<ISessionTokenProvider>().SessionToken);
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
