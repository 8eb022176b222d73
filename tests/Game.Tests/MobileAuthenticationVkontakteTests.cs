using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Authentication.Connect.Exceptions;
using BRITEVEX.Authentication.Exceptions;
using BRITEVEX.Authentication.Login;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Standalone.Flow;
using BRITEVEX.Authentication.Vkontakte;
using BRITEVEX.Authentication.Vkontakte.Connect.Flow;
using BRITEVEX.Authentication.Vkontakte.Flow;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Mobile.Authentication.Vkontakte.Model;
using BRITEVEX.Mobile.SocialLogin.Vkontakte.Command;
using BRITEVEX.Mobile.SocialLogin.Vkontakte.Settings;
using DynamicConfig;
using Newtonsoft.Json.Linq;
using Server;
using SocialNetworks;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The Vkontakte sign-in in the started program (072's register and connect calls under the Vkontakte flows, 068's
    /// adapter keeping the guest's progress): the player signs in to the network through 081's login command, as the login screen does, and
    /// the game server stand-in's login service asks the network's stand-in whose token it is.
    /// </summary>
    [Collection("App")]
    public sealed class MobileAuthenticationVkontakteTests : IDisposable
    {
        private const string PlayerId = "700";
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly VkontakteStandIn _network = VkontakteStandIn.Start();
        private readonly TestApp _app;

        public MobileAuthenticationVkontakteTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            Environment.SetEnvironmentVariable("GAME_SETTING_social_vkontakte_base_url", _network.BaseUrl);
            _server.Login.UseNetwork(Server.LoginService.Vkontakte, _network.BaseUrl);
            _network.RegisterPlayer(new SocialAccount { Id = PlayerId, FirstName = "Vera", LastName = "Nox" });
            _app = TestApp.Start();
            _app.Resolve<DynamicConfigStore>().Set("vkontakte:app_id", "6100");
        }

        public void Dispose()
        {
            _app.Dispose();
            _network.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_social_vkontakte_base_url", null);
        }

        /// <summary>The player signs in to Vkontakte through 081's login command, which keeps the token and user id for the game's calls.</summary>
        private Task SignInToTheNetwork() => _app.Resolve<ILoginToVkontakteCommand>().Login();

        private Task<LoginSession> SignInAsGuest() => _app.Resolve<IStandaloneAuthenticationFlow>().Authenticate();

        /// <summary>The Vkontakte flow itself, without the guest step around it.</summary>
        private Task<LoginSession> SignInWithVkontakteOnly() =>
            _app.Container.ResolveNamed<IVkontakteAuthenticationFlow>(VkontakteAuthenticationModule.VkontakteAuthFlowService).Authenticate();

        private void ForgetLogin() => _app.Resolve<LoginSettings>().Clear();

        [Fact]
        public async Task Signing_in_with_Vkontakte_keeps_the_guest_progress()
        {
            await SignInToTheNetwork();

            var session = await _app.Resolve<IVkontakteAuthenticationFlow>().Authenticate();

            Assert.Single(_server.RequestsTo("register/android"));
            var link = JObject.Parse(_server.RequestsTo("vkontakte/connect/mobile").Single().Body);
            var registration = JObject.Parse(_server.RequestsTo("vkontakte/register/mobile").Single().Body);
            Assert.Equal((PlayerId, _app.Resolve<IVkontakteAuthenticationMobileDataProvider>().AccessToken), ((string)link["userSnId"], (string)link["accessToken"]));
            Assert.Equal(((string)link["userSnId"], (string)link["accessToken"]), ((string)registration["userSnId"], (string)registration["accessToken"]));
            Assert.False(string.IsNullOrEmpty((string)link["sessionToken"]));
            Assert.Equal(session.SessionToken, _app.Resolve<ISessionTokenProvider>().SessionToken);
            Assert.Same(LoginMode.Vkontakte, _app.Resolve<ILastRegistrationModeProvider>().LastRegistrationMode);

            // The device's guest account is the one the Vkontakte account signs in to.
            ForgetLogin();
            var guest = await SignInAsGuest();
            Assert.Equal(guest.UserId, session.UserId);
            Assert.Equal(session.UserId, (await SignInWithVkontakteOnly()).UserId);
        }

        [Fact]
        public async Task Refused_sign_ins_and_links_raise_the_mapped_errors()
        {
            await SignInToTheNetwork();
            var data = _app.Resolve<VkontakteCachingStorage>();
            var token = data.AccessToken;
            data.RefreshLastVkontakteAuthParams(PlayerId, "t-made-up");
            await Assert.ThrowsAsync<SocialReauthenticationException>(SignInWithVkontakteOnly);
            _network.ExpireTokens();
            data.RefreshLastVkontakteAuthParams(PlayerId, token);
            await Assert.ThrowsAsync<SocialReauthenticationException>(SignInWithVkontakteOnly);

            // The Vkontakte account has a game account of its own: the guest is not linked to it.
            await SignInToTheNetwork();
            await SignInWithVkontakteOnly();
            ForgetLogin();
            await SignInAsGuest();
            await Assert.ThrowsAsync<ConnectedToAnotherAccountException>(() => _app.Resolve<IVkontakteConnectFlow>().Connect());
        }
    }
}
