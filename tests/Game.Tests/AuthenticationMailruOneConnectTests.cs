/*
 * Drives the Mail.ru and OneConnect sign-ins against a game server plus one service per network.
 * Each service's base URL reaches the program through environment variables and reaches the server
 * through UseNetwork, so the server verifies tokens with the same service that issued them. A
 * player is registered with each network before start, and the Mail.ru app settings go into
 * dynamic config after it. Each test first signs in to the network, then runs the container's
 * flow. It then checks that the registration and connect requests carry the network's token and
 * that the session and registration mode are stored.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Authentication.Exceptions;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Mailru;
using BRITEVEX.Authentication.Mailru.Flow;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.OneConnect.Flow;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Mobile.SocialLogin.Mailru.Command;
using BRITEVEX.Mobile.SocialLogin.Mailru.Settings;
using DynamicConfig;
using Newtonsoft.Json.Linq;
using OneConnect;
using Server;
using SocialNetworks;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The Mail.ru and OneConnect sign-ins with the game server in the started program: the player signs in to the
    /// network (078's Mail.ru login command, the OneConnect SDK's sign-in that 080's login runs), then the container's
    /// IMailruAuthenticationFlow / IOneConnectAuthenticationFlow (068's adapters around the program's flows) gives a
    /// game session; the server stand-in asks the network's stand-in whose token it is.
    /// </summary>
    [Collection("App")]
    public sealed class AuthenticationMailruOneConnectTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly MailRuStandIn _mailru = MailRuStandIn.Start();
        private readonly OneConnectStandIn _oneConnect = OneConnectStandIn.Start();
        private readonly TestApp _app;

        public AuthenticationMailruOneConnectTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            Environment.SetEnvironmentVariable("GAME_SETTING_social_mailru_base_url", _mailru.BaseUrl);
            Environment.SetEnvironmentVariable("GAME_SETTING_social_oneconnect_base_url", _oneConnect.BaseUrl);
            // The server checks each token with the same network service the program signs in to,
            // so only tokens that service issued are accepted.
            _server.Login.UseNetwork(LoginService.Mailru, _mailru.BaseUrl);
            _server.Login.UseNetwork(LoginService.OneConnect, _oneConnect.BaseUrl);
            // The network services only issue tokens to registered players, so these must exist
            // before any sign-in.
            _mailru.RegisterPlayer(new SocialAccount { Id = "501", FirstName = "Ann", LastName = "Lee" });
            _oneConnect.RegisterPlayer(new SocialAccount { Id = "oc-1", FirstName = "Oleg" });
            _app = TestApp.Start();
            // Dynamic config is only reachable from the started program's container, so these
            // settings are set after Start.
            var config = _app.Resolve<DynamicConfigStore>();
            config.Set("mailru:app_id", "7001");
            config.Set("mailru:private_key", "mm-secret");
        }

        /// <summary>
        /// Released in reverse order of creation, then the environment variables are cleared.
        /// </summary>
        public void Dispose()
        {
            _app.Dispose();
            _oneConnect.Dispose();
            _mailru.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_social_mailru_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_social_oneconnect_base_url", null);
        }

        [Fact]
        public async Task Signing_in_with_Mailru_gives_a_game_session_linked_to_the_guest()
        {
            // The login command signs in to Mail.ru and leaves the id and token the flow then
            // sends.
            await _app.Resolve<ILoginToMailruCommand>().Login();

            var session = await _app.Resolve<IMailruAuthenticationFlow>().Authenticate();

            // Single() also asserts that exactly one link and one registration request were sent.
            var link = JObject.Parse(_server.RequestsTo("mailru/connect/mobile").Single().Body);
            var registration = JObject.Parse(_server.RequestsTo("mailru/register/mobile").Single().Body);
            // The registration carries the Mail.ru account id registered in the constructor.
            Assert.Equal("501", (string)registration["vid"]);
            Assert.Contains((string)registration["accessToken"], _mailru.ValidTokens);
            // The link and the registration carry the same Mail.ru token.
            Assert.Equal((string)registration["accessToken"], (string)link["accessToken"]);
            Assert.Equal(session.SessionToken, _app.Resolve<ISessionTokenProvider>().SessionToken);
            Assert.Same(LoginMode.Mailru, _app.Resolve<ILastRegistrationModeProvider>().LastRegistrationMode);
        }

        [Fact]
        public async Task Signing_in_with_OneConnect_gives_a_game_session_linked_to_the_guest()
        {
            // The returned token is what both OneConnect requests are expected to carry.
            var id = await _app.Resolve<IOneConnect>().Authenticate();

            var session = await _app.Resolve<IOneConnectAuthenticationFlow>().Authenticate();

            Assert.Equal(id.Token, (string)JObject.Parse(_server.RequestsTo("oneconnect/register/mobile").Single().Body)["token"]);
            Assert.Equal(id.Token, (string)JObject.Parse(_server.RequestsTo("oneconnect/connect/mobile").Single().Body)["token"]);
            Assert.Equal(session.SessionToken, _app.Resolve<ISessionTokenProvider>().SessionToken);
            Assert.Same(LoginMode.OneConnect, _app.Resolve<ILastRegistrationModeProvider>().LastRegistrationMode);
        }

        [Fact]
        public async Task A_guest_whose_links_are_used_up_still_signs_in_with_OneConnect()
        {
            await _app.Resolve<IOneConnect>().Authenticate();
            // A limit of zero makes the server refuse every link.
            _server.Login.ConnectLimit = 0;

            var session = await _app.Resolve<IOneConnectAuthenticationFlow>().Authenticate();

            // The link is refused, so no merge: the sign-in goes on through OneConnect.
            Assert.Single(_server.RequestsTo("oneconnect/connect/mobile"));
            Assert.Single(_server.RequestsTo("oneconnect/register/mobile"));
            Assert.Equal(session.SessionToken, _app.Resolve<ISessionTokenProvider>().SessionToken);
            Assert.Same(LoginMode.OneConnect, _app.Resolve<ILastRegistrationModeProvider>().LastRegistrationMode);
        }

        [Fact]
        public async Task A_network_token_the_network_did_not_give_that_player_is_refused()
        {
            await _app.Resolve<ILoginToMailruCommand>().Login();
            // Holds the Mail.ru id and token the flow sends, so each can be replaced on its own
            // below.
            var data = _app.Resolve<MailruCachingStorage>();
            // The named registration, without the guest-linking adapter, so only the Mail.ru
            // sign-in itself runs.
            var mailruFlow = _app.Container.ResolveNamed<IMailruAuthenticationFlow>(MailruAuthenticationModule.MailruAuthFlowService);
            var token = data.AccessToken;

            // A known player's id with a token that was never issued.
            data.RefreshLastMailruAuthParams("501", "t-made-up");
            await Assert.ThrowsAsync<SocialReauthenticationException>(() => mailruFlow.Authenticate());
            // An issued token paired with an id that has no registered player: the mismatch is
            // refused too.
            data.RefreshLastMailruAuthParams("502", token);
            await Assert.ThrowsAsync<SocialReauthenticationException>(() => mailruFlow.Authenticate());

            // OneConnect sends the token alone: one the account service no longer vouches for (expired) is refused.
            await _app.Resolve<IOneConnect>().Authenticate();
            // Leaves the token with the program but makes the service stop vouching for it.
            _oneConnect.ExpireTokens();
            await Assert.ThrowsAsync<SocialReauthenticationException>(() => _app.Resolve<IOneConnectAuthenticationFlow>().Authenticate());
        }
    }
}
