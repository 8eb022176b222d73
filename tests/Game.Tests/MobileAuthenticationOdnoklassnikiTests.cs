/*
 * Tests the Odnoklassniki sign-in against the running app, with _server and _network started fresh
 * for each test and wired together so the server's login service checks tokens with _network. Each
 * test first signs the player in to the network, which caches a token and user id. It then runs
 * either the full flow, which also involves a guest account, or the named Odnoklassniki-only flow.
 * The tests check which requests reached the server and with what body, which game account each
 * session ends in, and which exception each refusal maps to. Environment variables are set before
 * the app starts and cleared in Dispose.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Authentication.Connect.Exceptions;
using BRITEVEX.Authentication.Exceptions;
using BRITEVEX.Authentication.Login;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Odnoklassniki;
using BRITEVEX.Authentication.Odnoklassniki.Connect.Flow;
using BRITEVEX.Authentication.Odnoklassniki.Flow;
using BRITEVEX.Authentication.Standalone.Flow;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Mobile.Authentication.Odnoklassniki.Model;
using BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Command;
using BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Settings;
using DynamicConfig;
using Newtonsoft.Json.Linq;
using Server;
using SocialNetworks;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The Odnoklassniki sign-in in the started program (071's register and connect calls under the Odnoklassniki
    /// flows, 068's adapter keeping the guest's progress): the player signs in to the network through 079's login
    /// command, as the login screen does, and the game server stand-in's login service asks the network's stand-in whose token it is.
    /// </summary>
    [Collection("App")]
    public sealed class MobileAuthenticationOdnoklassnikiTests : IDisposable
    {
        private const string PlayerId = "9001";
        /// <summary>
        /// Field initialisers run before the constructor body, so both servers are listening and
        /// their BaseUrl values are known when the environment variables are set.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly OdnoklassnikiStandIn _network = OdnoklassnikiStandIn.Start();
        private readonly TestApp _app;

        public MobileAuthenticationOdnoklassnikiTests()
        {
            // These must be set before TestApp.Start, which reads them when it starts; the "App"
            // collection keeps tests from running in parallel while they change these process-wide
            // variables.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            Environment.SetEnvironmentVariable("GAME_SETTING_social_odnoklassniki_base_url", _network.BaseUrl);
            _server.Login.UseNetwork(Server.LoginService.Odnoklassniki, _network.BaseUrl);
            _network.RegisterPlayer(new SocialAccount { Id = PlayerId, FirstName = "Olga", LastName = "Pak" });
            _app = TestApp.Start();
            // DynamicConfigStore comes from the started app, so these keys can only be set after
            // TestApp.Start.
            var config = _app.Resolve<DynamicConfigStore>();
            config.Set("odnoklassniki:app_id", "ok-512");
            config.Set("odnoklassniki:public_key", "CBA-public");
            config.Set("odnoklassniki:private_key", "ok-secret");
        }

        public void Dispose()
        {
            // The app is disposed before the servers it talks to, and the variables are cleared so
            // the next test class starts without them.
            _app.Dispose();
            _network.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_social_odnoklassniki_base_url", null);
        }

        /// <summary>The player signs in to Odnoklassniki through 079's login command, which keeps the token and user id for the game's calls.</summary>
        private Task SignInToTheNetwork() => _app.Resolve<ILoginToOdnoklassnikiCommand>().Login();

        private Task<LoginSession> SignInAsGuest() => _app.Resolve<IStandaloneAuthenticationFlow>().Authenticate();

        /// <summary>The Odnoklassniki flow itself, without the guest step around it.</summary>
        private Task<LoginSession> SignInWithOdnoklassnikiOnly() =>
            _app.Container.ResolveNamed<IOdnoklassnikiAuthenticationFlow>(OdnoklassnikiAuthenticationModule.OdnoklassnikiAuthFlowService).Authenticate();

        /// <summary>
        /// Clearing LoginSettings stops the next Authenticate from reusing the previous stored
        /// login, so what follows shows only what the server has linked.
        /// </summary>
        private void ForgetLogin() => _app.Resolve<LoginSettings>().Clear();

        [Fact]
        public async Task Signing_in_with_Odnoklassniki_keeps_the_guest_progress()
        {
            // The flows read the token and user id this cached; without it they have nothing to
            // send.
            await SignInToTheNetwork();

            var session = await _app.Resolve<IOdnoklassnikiAuthenticationFlow>().Authenticate();

            // The full flow made exactly one guest registration, one connect and one Odnoklassniki
            // registration.
            Assert.Single(_server.RequestsTo("register/android"));
            var link = JObject.Parse(_server.RequestsTo("odnoklassniki/connect/mobile").Single().Body);
            var registration = JObject.Parse(_server.RequestsTo("odnoklassniki/register/mobile").Single().Body);
            // The connect body names the token "okAccessToken", while the registration body at the
            // next line names it "accessToken"; both must carry PlayerId and the cached token.
            Assert.Equal((PlayerId, _app.Resolve<IOdnoklassnikiAuthenticationMobileDataProvider>().AccessToken), ((string)link["uid"], (string)link["okAccessToken"]));
            Assert.Equal(((string)link["uid"], (string)link["okAccessToken"]), ((string)registration["uid"], (string)registration["accessToken"]));
            // The connect request carries the guest's session token, which is what ties the
            // Odnoklassniki account to that guest.
            Assert.False(string.IsNullOrEmpty((string)link["sessionToken"]));
            Assert.Equal(session.SessionToken, _app.Resolve<ISessionTokenProvider>().SessionToken);
            // Assert.Same compares LoginMode by reference.
            Assert.Same(LoginMode.Odnoklassniki, _app.Resolve<ILastRegistrationModeProvider>().LastRegistrationMode);

            // The device's guest account is the one the Odnoklassniki account signs in to.
            ForgetLogin();
            var guest = await SignInAsGuest();
            // After the stored login is cleared, a guest sign-in lands in the same user as the
            // Odnoklassniki session, so the guest's account is the linked one.
            Assert.Equal(guest.UserId, session.UserId);
            Assert.Equal(session.UserId, (await SignInWithOdnoklassnikiOnly()).UserId);
        }

        [Fact]
        public async Task An_Odnoklassniki_account_with_a_game_account_of_its_own_signs_in_to_it_unmerged()
        {
            await SignInToTheNetwork();
            // Runs the Odnoklassniki-only flow first, so the network account gets a game account
            // of its own before any guest is involved.
            var own = await SignInWithOdnoklassnikiOnly();
            ForgetLogin();

            var session = await _app.Resolve<IOdnoklassnikiAuthenticationFlow>().Authenticate();

            // The only connect request comes from the full flow at 103; the Odnoklassniki-only
            // flow at 100 sends none.
            Assert.Single(_server.RequestsTo("odnoklassniki/connect/mobile"));
            Assert.Equal(own.UserId, session.UserId);
            ForgetLogin();
            // A guest sign-in now gets a different user, so the guest was not merged into the
            // Odnoklassniki account.
            Assert.NotEqual(own.UserId, (await SignInAsGuest()).UserId);
        }

        [Fact]
        public async Task Refused_sign_ins_and_links_raise_the_mapped_errors()
        {
            // A token the network did not issue.
            await SignInToTheNetwork();
            var data = _app.Resolve<OdnoklassnikiCachingStorage>();
            var token = data.AccessToken;
            // Keeps PlayerId but replaces the real token saved at 117, which the network then does
            // not recognise.
            data.RefreshLastOdnoklassnikiAuthParams(PlayerId, "t-made-up");
            await Assert.ThrowsAsync<SocialReauthenticationException>(SignInWithOdnoklassnikiOnly);
            // A token of another network user than the one named.
            data.RefreshLastOdnoklassnikiAuthParams("9002", token);
            await Assert.ThrowsAsync<SocialReauthenticationException>(SignInWithOdnoklassnikiOnly);
            // Restores the real pair so the connect failures below come only from the server's
            // limit and block settings.
            data.RefreshLastOdnoklassnikiAuthParams(PlayerId, token);

            var guest = await SignInAsGuest();
            // With ConnectLimit at 0, no connect is allowed and the flow must throw
            // ReachedConnectLimitException.
            _server.Login.ConnectLimit = 0;
            await Assert.ThrowsAsync<ReachedConnectLimitException>(() => _app.Resolve<IOdnoklassnikiConnectFlow>().Connect());
            // The limit is raised again before blocking the guest, so the next exception can only
            // come from the block.
            _server.Login.ConnectLimit = 3;
            _server.Login.Block(guest.UserId);
            await Assert.ThrowsAsync<UserIsBlockedException>(() => _app.Resolve<IOdnoklassnikiConnectFlow>().Connect());
        }
    }
}
