/*
 * Exercises the program's Facebook sign-in end to end. Each test starts a game server and a fresh
 * program pointed at it through an environment variable, then plays the Facebook login step
 * itself. It then drives the program's authentication flows and checks two things: the requests
 * the server recorded and the state left in the container. The server resolves each Facebook token
 * through FacebookSdkStandIn.UserOfToken, so registering an account there is what makes a token
 * valid. Process-wide state (that SDK's static data and the environment variable) is reset in both
 * the constructor and Dispose, and the "App" collection keeps xUnit from running these tests in
 * parallel with the other classes that share it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Authentication.Connect.Exceptions;
using BRITEVEX.Authentication.Exceptions;
using BRITEVEX.Authentication.Facebook;
using BRITEVEX.Authentication.Facebook.Connect.Flow;
using BRITEVEX.Authentication.Facebook.Flow;
using BRITEVEX.Authentication.Login;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Standalone.Connect.Flow;
using BRITEVEX.Authentication.Standalone.Flow;
using BRITEVEX.Contracts.Session;
using Com.Facebook;
using DynamicConfig;
using Facebook.Common;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.SocialNetwork;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The Facebook sign-in (032 over 070's register and connect calls, 068's adapter, as 027 composes them) in the
    /// started program, against the login service of the server stand-in, which asks the Facebook SDK stand-in whose
    /// each token is. The Facebook login step of the login screens is played by the test: it signs in to Facebook
    /// through the program's IFacebook and hands the token to the sign-in, as those screens do.
    /// </summary>
    [Collection("App")]
    public sealed class AuthenticationFacebookTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the server is already started and
        /// its BaseUrl can be handed to the program below.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public AuthenticationFacebookTests()
        {
            // Clears the static SDK accounts and tokens first, so nothing left by an earlier test
            // can make a token valid here.
            FacebookSdkStandIn.Reset();
            // Set before TestApp.Start so the started program talks to this test's server; Dispose
            // sets it back to null.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Facebook sign-ins reaching the server are resolved to a user by asking the SDK which
            // account issued the token.
            _server.Login.TrustSignIns(Server.LoginService.Facebook, FacebookSdkStandIn.UserOfToken);
            _app = TestApp.Start();
            // The value matches the segment in the registration paths the tests look up, such as
            // "registration/slots-android/accesstoken".
            _app.Resolve<DynamicConfigStore>().Set("user_service:fb_application_config", "slots-android");
        }

        /// <summary>
        /// The program is stopped before its server, then the static SDK state and the environment
        /// variable are cleared for the next test.
        /// </summary>
        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            FacebookSdkStandIn.Reset();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }

        /// <summary>
        /// Grants only "public_profile", the one permission LogInToFacebook asks for.
        /// </summary>
        private static FacebookAccount Account(string id) =>
            new FacebookAccount { Id = id, Name = "Ann Lee", FirstName = "Ann", LastName = "Lee", AcceptedPermissions = { "public_profile" } };

        /// <summary>The player signs in to Facebook with this account; the login step keeps the token for the sign-in.</summary>
        private async Task<string> LogInToFacebook(string facebookId = "100")
        {
            // The account must exist in the SDK before Authenticate, or there is no user to issue
            // a token for.
            FacebookSdkStandIn.RegisterUser(Account(facebookId));
            var user = await _app.Resolve<IFacebook>().Authenticate(new[] { "public_profile" }, ignoreCachedToken: true);
            // This is the hand-off the sign-in flow reads; without it the flow refuses before
            // calling the server, as Refused_Facebook_sign_ins_raise_the_mapped_errors shows.
            _app.Resolve<IFacebookTokenProvider>().AccessToken = user.AccessToken.Token;
            return user.AccessToken.Token;
        }

        /// <summary>
        /// The default registration, which in these tests also makes the connect or forceLink call
        /// for the device's guest account.
        /// </summary>
        private Task<LoginSession> SignInWithFacebook() => _app.Resolve<IFacebookAuthenticationFlow>().Authenticate();

        /// <summary>Facebook's own sign-in (032), without the adapter that links the device's guest account.</summary>
        private Task<LoginSession> SignInWithFacebookOnly() =>
            _app.Container.ResolveNamed<IFacebookAuthenticationFlow>(FacebookAuthenticationModule.FacebookAuthFlowService).Authenticate();

        private Task<LoginSession> SignInAsGuest() => _app.Resolve<IStandaloneAuthenticationFlow>().Authenticate();

        /// <summary>Forgets the saved login, so the next guest sign-in registers the device again.</summary>
        private void ForgetLogin() => _app.Resolve<LoginSettings>().Clear();

        /// <summary>
        /// Guest first, then Facebook: one registration with the token, one connect request for the
        /// guest device, and a Facebook user distinct from the guest user.
        /// </summary>
        [Fact]
        public async Task Signing_in_with_Facebook_brings_the_guest_account_along()
        {
            var guest = await SignInAsGuest();
            var token = await LogInToFacebook();

            var session = await SignInWithFacebook();

            // Single() also asserts that exactly one registration request was sent.
            var registration = _server.RequestsTo("registration/slots-android/accesstoken").Single();
            Assert.Equal(token, (string)JObject.Parse(registration.Body)["facebookAccessToken"]);
            Assert.Single(_server.RequestsTo("secure/android/connect"));
            Assert.NotEqual(guest.UserId, session.UserId);
            Assert.Same(LoginMode.Facebook, _app.Resolve<ILastRegistrationModeProvider>().LastRegistrationMode);
            Assert.Equal(session.SessionToken, _app.Resolve<ISessionTokenProvider>().SessionToken);
            ForgetLogin();
            // Registering the device again now yields the Facebook user, which shows the connect
            // moved the device onto that account.
            Assert.Equal(session.UserId, (await SignInAsGuest()).UserId);
        }

        [Fact]
        public async Task A_player_who_signed_in_with_Facebook_before_is_not_linked_again()
        {
            await LogInToFacebook();
            var first = await SignInWithFacebook();

            var again = await SignInWithFacebook();

            // The counts cover both sign-ins, so the second one sent neither a registration nor a
            // connect request, yet returned the same user.
            Assert.Single(_server.RequestsTo("secure/android/connect"));
            Assert.Single(_server.RequestsTo("registration/slots-android/accesstoken"));
            Assert.Equal(first.UserId, again.UserId);
        }

        [Fact]
        public async Task A_guest_account_linked_to_another_account_is_force_linked()
        {
            await SignInAsGuest();
            // Makes another device's session current and links this device to that account, so the
            // device is already linked elsewhere when Facebook signs in.
            _app.Resolve<ISessionTokenStorage>().SessionToken = _server.Login.OpenSession("other-phone").SessionToken;
            await _app.Resolve<IStandaloneConnectFlow>().Connect();
            await LogInToFacebook();

            var session = await SignInWithFacebook();

            // A device linked to another account is taken over with forceLink rather than connect.
            Assert.Single(_server.RequestsTo("secure/android/forceLink"));
            ForgetLogin();
            Assert.Equal(session.UserId, (await SignInAsGuest()).UserId);
        }

        [Fact]
        public async Task A_refused_link_ends_the_sign_in_and_forgets_the_saved_login()
        {
            await SignInAsGuest();
            await LogInToFacebook();
            // A limit of zero makes the server refuse every link.
            _server.Login.ConnectLimit = 0;

            await Assert.ThrowsAsync<ReachedConnectLimitException>(SignInWithFacebook);

            // After the refused link, no registration mode and no refresh token are left saved.
            Assert.Same(LoginMode.None, _app.Resolve<ILastRegistrationModeProvider>().LastRegistrationMode);
            Assert.False(_app.Resolve<LoginSettings>().RefreshToken.HasValue);
        }

        [Fact]
        public async Task Refused_Facebook_sign_ins_raise_the_mapped_errors()
        {
            // No token from the Facebook login step: the sign-in asks for it again before calling the server.
            await Assert.ThrowsAsync<SocialReauthenticationException>(SignInWithFacebookOnly);
            // No registration request at all, so the refusal happened in the program before any
            // server call.
            Assert.Empty(_server.RequestsTo("registration/slots-android/accesstoken"));

            // A token Facebook never issued.
            _app.Resolve<IFacebookTokenProvider>().AccessToken = "EAAB-made-up";
            await Assert.ThrowsAsync<SocialReauthenticationException>(SignInWithFacebookOnly);

            await LogInToFacebook();
            // A minimum version above the program's, so the server refuses the client, as the
            // expected exception shows.
            _server.Login.MinimumClientVersion = "999.0";
            await Assert.ThrowsAsync<UnsupportedClientVersionException>(SignInWithFacebookOnly);
            // A refused sign-in leaves no session token stored.
            Assert.False(_app.Resolve<ISessionTokenStorage>().HasSessionToken);
        }

        [Fact]
        public async Task Linking_the_signed_in_account_to_Facebook_lets_Facebook_sign_in_to_it()
        {
            var guest = await SignInAsGuest();
            await LogInToFacebook();

            // Links the currently signed-in guest account to the Facebook account whose token
            // LogInToFacebook stored.
            await _app.Resolve<IFacebookConnectFlow>().Connect();

            var connect = JObject.Parse(_server.RequestsTo("slots-android/accesstoken").Single().Body);
            // The link request identifies the account being linked by its session token.
            Assert.Equal(guest.SessionToken, (string)connect["sessionToken"]);
            // The Facebook-only sign-in now resolves to the guest's user id.
            Assert.Equal(guest.UserId, (await SignInWithFacebookOnly()).UserId);
        }

        [Fact]
        public async Task Refused_Facebook_links_raise_the_mapped_errors()
        {
            await LogInToFacebook("100");
            // Account 100 signs in on its own and so gets a game account of its own; the guest
            // sign-in then makes the guest session current again.
            await SignInWithFacebookOnly();
            var guest = await SignInAsGuest();

            // Facebook account 100 has a game account of its own.
            await Assert.ThrowsAsync<ConnectedToAnotherAccountException>(() => _app.Resolve<IFacebookConnectFlow>().Connect());

            // Account 200 has no game account, so the next refusal can only come from the connect
            // limit.
            await LogInToFacebook("200");
            _server.Login.ConnectLimit = 0;
            await Assert.ThrowsAsync<ReachedConnectLimitException>(() => _app.Resolve<IFacebookConnectFlow>().Connect());

            // The limit is raised again so that only the block can cause the next refusal.
            _server.Login.ConnectLimit = 3;
            _server.Login.Block(guest.UserId);
            await Assert.ThrowsAsync<UserIsBlockedException>(() => _app.Resolve<IFacebookConnectFlow>().Connect());
        }
    }
}
