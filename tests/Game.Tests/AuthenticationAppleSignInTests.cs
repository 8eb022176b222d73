/*
 * Tests Apple sign-in, the linking of a signed-in account to an Apple ID and the errors for
 * refused links, all against the server object's login service. The constructor makes that service
 * accept the identity tokens issued by AppleIdStandIn and sets the application config named in
 * both request paths. SignInToApple plays the Apple step and fills
 * IAppleSignInRegisterDataProvider. The flows then read from that provider. The tests check
 * request bodies, returned user ids and the exceptions raised.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AppleId;
using AppleId.Model;
using Autofac;
using BRITEVEX.Authentication.AppleSignIn;
using BRITEVEX.Authentication.AppleSignIn.Connect.Flow;
using BRITEVEX.Authentication.AppleSignIn.Flow;
using BRITEVEX.Authentication.Connect.Exceptions;
using BRITEVEX.Authentication.Exceptions;
using BRITEVEX.Authentication.Login;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Standalone.Flow;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Mobile.Authentication.AppleSignIn.Model;
using DynamicConfig;
using Newtonsoft.Json.Linq;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The Apple sign-in (031 over 069's register and connect calls, 068's adapter, as 027 composes them) in the
    /// started program, against the login service of the server stand-in, which asks the Sign in with Apple stand-in
    /// whose each identity token is. The Apple step of the login screens is played by the test: it signs in through
    /// the program's IAppleId and hands what Apple gave to the sign-in, as those screens do.
    /// </summary>
    [Collection("App")]
    public sealed class AuthenticationAppleSignInTests : IDisposable
    {
        /// <summary>
        /// Both paths carry "slots-android", the value the constructor stores as
        /// "user_service:applesignin_application_config".
        /// </summary>
        private const string RegisterPath = "applesignin/registration/slots-android/identitytoken";
        private const string ConnectPath = "applesignin/connect/slots-android/identitytoken";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public AuthenticationAppleSignInTests()
        {
            // Reset on both ends, so registered Apple accounts do not leak between tests.
            AppleIdStandIn.Reset();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // The login service checks each Apple identity token with AppleIdStandIn.UserOfToken.
            // A token that function does not know is refused.
            _server.Login.TrustSignIns(Server.LoginService.AppleSignIn, AppleIdStandIn.UserOfToken);
            _app = TestApp.Start();
            // Set after start, directly on the program's DynamicConfigStore.
            _app.Resolve<DynamicConfigStore>().Set("user_service:applesignin_application_config", "slots-android");
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            AppleIdStandIn.Reset();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }

        /// <summary>The player signs in with this Apple ID; the Apple step keeps what Apple gave for the sign-in.</summary>
        private AppleIdUser SignInToApple(string userIdentifier = "001234.zoe")
        {
            AppleIdStandIn.RegisterUser(new AppleAccount { UserIdentifier = userIdentifier, FirstName = "Zoë", LastName = "Ng", Email = "zoe@example.com" });
            var appleId = _app.Resolve<IAppleId>();
            AppleIdUser user = null;
            // user is filled only if Authenticated fires during Authenticate(). Otherwise the next
            // lines fail on a null user.
            appleId.Authenticated += u => user = u;
            appleId.Authenticate();
            var data = _app.Resolve<IAppleSignInRegisterDataProvider>();
            data.IdentityToken = user.identityToken;
            data.AuthCode = user.authCode;
            data.FirstName = user.firstName;
            data.LastName = user.lastName;
            return user;
        }

        private Task<LoginSession> SignInWithApple() => _app.Resolve<IAppleSignInAuthenticationFlow>().Authenticate();

        /// <summary>Apple's own sign-in (031), without the adapter that links the device's guest account.</summary>
        private Task<LoginSession> SignInWithAppleOnly() =>
            _app.Container.ResolveNamed<IAppleSignInAuthenticationFlow>(AppleSignInAuthenticationModule.AppleSignInAuthFlowService).Authenticate();

        private Task<LoginSession> SignInAsGuest() => _app.Resolve<IStandaloneAuthenticationFlow>().Authenticate();

        [Fact]
        public async Task Signing_in_with_Apple_brings_the_guest_account_along()
        {
            var guest = await SignInAsGuest();
            var apple = SignInToApple();

            var session = await SignInWithApple();

            // Exactly one registration request. Its body must carry the identity token, auth code
            // and names that the Apple step copied into the provider.
            var registration = JObject.Parse(_server.RequestsTo(RegisterPath).Single().Body);
            Assert.Equal(apple.identityToken, (string)registration["identityToken"]);
            Assert.Equal(apple.authCode, (string)registration["authCode"]);
            Assert.Equal(("Zoë", "Ng"), ((string)registration["firstName"], (string)registration["lastName"]));
            // Linking goes through exactly one connect call. Apple sign-in then returns a user id
            // other than the guest's.
            Assert.Single(_server.RequestsTo("secure/android/connect"));
            Assert.NotEqual(guest.UserId, session.UserId);
            Assert.Same(LoginMode.AppleSignIn, _app.Resolve<ILastRegistrationModeProvider>().LastRegistrationMode);
            // With the login settings cleared, the device's guest sign-in now lands on the Apple
            // account's user.
            _app.Resolve<LoginSettings>().Clear();
            Assert.Equal(session.UserId, (await SignInAsGuest()).UserId);
        }

        [Fact]
        public async Task Apple_refuses_identity_tokens_it_never_issued()
        {
            // A token never issued by the Apple side, so the login service refuses it.
            _app.Resolve<IAppleSignInRegisterDataProvider>().IdentityToken = "eyJ.made-up.token";

            await Assert.ThrowsAsync<ClientErrorException>(SignInWithApple);

            // A failed sign-in leaves no session token behind.
            Assert.False(_app.Resolve<ISessionTokenStorage>().HasSessionToken);
        }

        [Fact]
        public async Task Linking_the_signed_in_account_to_Apple_lets_Apple_sign_in_to_it()
        {
            var guest = await SignInAsGuest();
            SignInToApple();

            await _app.Resolve<IAppleSignInConnectFlow>().Connect();

            // The connect request carries the guest session's token, which names the account to
            // link.
            Assert.Equal(guest.SessionToken, (string)JObject.Parse(_server.RequestsTo(ConnectPath).Single().Body)["sessionToken"]);
            // SignInWithAppleOnly skips the guest-linking adapter, so the user id returned is that
            // of the linked guest account.
            Assert.Equal(guest.UserId, (await SignInWithAppleOnly()).UserId);
        }

        [Fact]
        public async Task Refused_Apple_links_raise_the_mapped_errors()
        {
            // This Apple ID gets an account of its own before the guest signs in.
            SignInToApple("001234.zoe");
            await SignInWithAppleOnly();
            var guest = await SignInAsGuest();

            // The Apple ID has a game account of its own.
            await Assert.ThrowsAsync<ConnectedToAnotherAccountException>(() => _app.Resolve<IAppleSignInConnectFlow>().Connect());

            // A second, unused Apple ID, so the "connected to another account" error does not mask
            // the limit error. The limit is put back to 3 before blocking the guest, so the
            // blocked error is the one raised.
            SignInToApple("005678.kim");
            _server.Login.ConnectLimit = 0;
            await Assert.ThrowsAsync<ReachedConnectLimitException>(() => _app.Resolve<IAppleSignInConnectFlow>().Connect());

            _server.Login.ConnectLimit = 3;
            _server.Login.Block(guest.UserId);
            await Assert.ThrowsAsync<UserIsBlockedException>(() => _app.Resolve<IAppleSignInConnectFlow>().Connect());
        }
    }
}
