/*
 * Covers the guest (device) sign-in and linking the device to another account. SignedInElsewhere
 * opens a server session for another device and stores its token as the program's session, so it
 * is the account the connect flows link the device to. ForgetLogin then makes the next guest
 * sign-in register again, and the user id it returns shows which account the device now belongs
 * to.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Authentication.Connect.Exceptions;
using BRITEVEX.Authentication.Exceptions;
using BRITEVEX.Authentication.Login;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Standalone.Connect.Flow;
using BRITEVEX.Authentication.Standalone.Flow;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.Settings;
using EventStreaming;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.Env;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The guest (device) sign-in and the device account's links (034, with 028's Android calls) in the
    /// started program, against the server stand-in's login service.
    /// </summary>
    [Collection("App")]
    public sealed class AuthenticationStandaloneTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public AuthenticationStandaloneTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        private Task<BRITEVEX.Authentication.Login.Model.LoginSession> SignInAsGuest() =>
            _app.Resolve<IStandaloneAuthenticationFlow>().Authenticate();

        /// <summary>As a social sign-in does: the session of another account becomes the program's session.</summary>
        private string SignedInElsewhere(string deviceId)
        {
            // Opening a session for another device id creates a separate account on the server.
            var other = _server.Login.OpenSession(deviceId);
            // Replacing only the stored session token, while the device's login stays saved, is
            // what the connect flows then act on.
            _app.Resolve<ISessionTokenStorage>().SessionToken = other.SessionToken;
            return other.UserId;
        }

        /// <summary>Forgets the saved login, so the next guest sign-in registers the device again.</summary>
        private void ForgetLogin() => _app.Resolve<LoginSettings>().Clear();

        [Fact]
        public async Task A_guest_signs_in_with_the_device_and_the_session_is_kept()
        {
            var session = await SignInAsGuest();

            // The registration carries the client type name, the app's guid and the device's udid.
            var registration = JObject.Parse(_server.RequestsTo("register/android").Single().Body);
            Assert.Equal("Android Google SA", (string)registration["clientTypeName"]);
            Assert.Equal(_app.Resolve<IAppSettings>().Guid.Value, (string)registration["guid"]);
            Assert.False(string.IsNullOrEmpty((string)registration["udid"]));
            Assert.Equal(_app.Resolve<IDeviceIdentification>().Udid, (string)registration["udid"]);
            Assert.Equal("Android Google SA", (string)JObject.Parse(_server.RequestsTo("login").Single().Body)["clientType"]);
            // Split('&')[0] requires the session token to be the first query parameter of the
            // profile request.
            Assert.Equal("sessionToken=" + session.SessionToken, _server.RequestsTo("me").Single().Query.Split('&')[0]);
            Assert.False(string.IsNullOrEmpty(session.UserId));
            Assert.False(string.IsNullOrEmpty(session.SessionId));

            Assert.Equal(session.SessionToken, _app.Resolve<ISessionTokenProvider>().SessionToken);
            Assert.Equal(session.RefreshToken, _app.Resolve<IRefreshTokenStorage>().RefreshToken);
            Assert.Same(LoginMode.Standalone, _app.Resolve<ILastRegistrationModeProvider>().LastRegistrationMode);
            // Only these two events are compared, so other streamed events do not affect the test.
            var events = _app.Resolve<EventStreamingService>().SentEvents.Select(e => e.Name)
                .Where(n => n == "LoginRequestSentEvent" || n == "LOGIN_RESPONSE_RECEIVED");
            // One of each, with the request event sent before the response event.
            Assert.Equal(new[] { "LoginRequestSentEvent", "LOGIN_RESPONSE_RECEIVED" }, events);
        }

        [Fact]
        public async Task Linking_the_device_to_the_signed_in_account_moves_the_device_to_it()
        {
            var guest = await SignInAsGuest();
            var otherUserId = SignedInElsewhere("other-phone");

            // The link is made with the session of the other account, so the device moves to that
            // account.
            await _app.Resolve<IStandaloneConnectFlow>().Connect();

            // The link request authenticates with a session token in its query.
            Assert.Contains("sessionToken=", _server.RequestsTo("secure/android/connect").Single().Query);
            ForgetLogin();
            var again = await SignInAsGuest();
            Assert.NotEqual(guest.UserId, again.UserId);
            // A fresh registration of the device now resolves to the other account instead of the
            // guest.
            Assert.Equal(otherUserId, again.UserId);
        }

        [Fact]
        public async Task A_forced_link_takes_the_device_from_the_account_it_was_linked_to()
        {
            await SignInAsGuest();
            SignedInElsewhere("first-phone");
            await _app.Resolve<IStandaloneConnectFlow>().Connect();
            // The device is now linked to the first phone's account while the second phone's
            // session is current.
            var secondUserId = SignedInElsewhere("second-phone");

            // A plain link to a device already linked elsewhere is refused; the force flow then
            // takes it over.
            await Assert.ThrowsAsync<ConnectedToAnotherAccountException>(() => _app.Resolve<IStandaloneConnectFlow>().Connect());
            await _app.Resolve<IStandaloneForceConnectFlow>().Connect();

            ForgetLogin();
            // A fresh guest registration now resolves to the second account.
            Assert.Equal(secondUserId, (await SignInAsGuest()).UserId);
        }

        [Fact]
        public async Task Refused_links_raise_the_mapped_errors()
        {
            var guest = await SignInAsGuest();

            // The device's own session: the account would be merged into itself.
            await Assert.ThrowsAsync<ConnectedToAnotherAccountException>(() => _app.Resolve<IStandaloneConnectFlow>().Connect());

            SignedInElsewhere("other-phone");
            // A limit of zero makes the server refuse every link.
            _server.Login.ConnectLimit = 0;
            await Assert.ThrowsAsync<ReachedConnectLimitException>(() => _app.Resolve<IStandaloneConnectFlow>().Connect());

            // The limit is raised again so that only the block can cause the next refusals.
            _server.Login.ConnectLimit = 3;
            _server.Login.Block(guest.UserId);
            await Assert.ThrowsAsync<UserIsBlockedException>(() => _app.Resolve<IStandaloneConnectFlow>().Connect());
            // A blocked guest is refused by the forced link as well.
            await Assert.ThrowsAsync<UserIsBlockedException>(() => _app.Resolve<IStandaloneForceConnectFlow>().Connect());
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
