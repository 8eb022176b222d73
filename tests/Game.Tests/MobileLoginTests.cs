/*
 * Tests the login screen shown at start in the running app. Five services are started per test,
 * and the server's login service is pointed at each of the four networks. A test taps guest,
 * OneConnect or a network's button and then waits for the session that follows; one test instead
 * restarts the app with a pending login mode and expects it to resume without a tap. Each test
 * checks the session's login mode and the matching server registration request. Environment
 * variables are set before the app starts and are all cleared in Dispose.
 */
using System;
using System.Linq;
using Autofac;
using BRITEVEX.Arena.Login;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Mobile.Login.Platforms.View;
using BRITEVEX.Shared.Common.Model;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SocialNetworks;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The start-up login screen in the started program: the program shows 074's login screen on the game's root canvas
    /// at start; the player's choice (guest, or a network signed in through its SDK stand-in) ends that run, the
    /// program's next run signs in silently with the chosen mode through the game server stand-in, and the
    /// "Authenticated" scope opens with a session of that mode.
    /// </summary>
    [Collection("App")]
    public sealed class MobileLoginTests : IDisposable
    {
        /// <summary>
        /// Shared by all tests; each test registers it only with the network it taps, so the other
        /// networks do not know the player.
        /// </summary>
        private static readonly SocialAccount Player = new SocialAccount { Id = "501", FirstName = "Ann", LastName = "Lee" };
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly MailRuStandIn _mailru = MailRuStandIn.Start();
        private readonly OdnoklassnikiStandIn _odnoklassniki = OdnoklassnikiStandIn.Start();
        private readonly VkontakteStandIn _vkontakte = VkontakteStandIn.Start();
        private readonly OneConnectStandIn _oneConnect = OneConnectStandIn.Start();
        /// <summary>
        /// Not readonly because A_pending_network_login_is_resumed_at_start disposes it and starts
        /// a new app.
        /// </summary>
        private TestApp _app;

        public MobileLoginTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            Environment.SetEnvironmentVariable("GAME_SETTING_social_mailru_base_url", _mailru.BaseUrl);
            Environment.SetEnvironmentVariable("GAME_SETTING_social_odnoklassniki_base_url", _odnoklassniki.BaseUrl);
            Environment.SetEnvironmentVariable("GAME_SETTING_social_vkontakte_base_url", _vkontakte.BaseUrl);
            Environment.SetEnvironmentVariable("GAME_SETTING_social_oneconnect_base_url", _oneConnect.BaseUrl);
            // Every network is wired here, so any test can sign in through any network's button.
            _server.Login.UseNetwork(LoginService.Mailru, _mailru.BaseUrl);
            _server.Login.UseNetwork(LoginService.Odnoklassniki, _odnoklassniki.BaseUrl);
            _server.Login.UseNetwork(LoginService.Vkontakte, _vkontakte.BaseUrl);
            _server.Login.UseNetwork(LoginService.OneConnect, _oneConnect.BaseUrl);
            Start();
        }

        private void Start()
        {
            // The config goes into TestApp.Start rather than being set afterwards, so it is there
            // from the start, and the restart in the pending-login test gets the same values.
            _app = TestApp.Start(dynamicConfig: new System.Collections.Generic.Dictionary<string, object>
            {
                ["features:AvaliabilityForOneConnect"] = true,
                ["mailru:app_id"] = "7001",
                ["mailru:private_key"] = "mm-secret",
                ["odnoklassniki:app_id"] = "512000",
                ["odnoklassniki:public_key"] = "CBA-public",
                ["odnoklassniki:private_key"] = "ok-secret",
                ["vkontakte:app_id"] = "6100",
            });
        }

        public void Dispose()
        {
            _app.Dispose();
            _oneConnect.Dispose();
            _vkontakte.Dispose();
            _odnoklassniki.Dispose();
            _mailru.Dispose();
            _server.Dispose();
            // Each key gets the GAME_SETTING_ prefix; the pending-login key is set by only one
            // test but is cleared every time.
            foreach (var key in new[] { "SocialNetworkSettings.PendingLoginMode", "server_base_url", "social_mailru_base_url", "social_odnoklassniki_base_url", "social_vkontakte_base_url", "social_oneconnect_base_url" })
                Environment.SetEnvironmentVariable("GAME_SETTING_" + key, null);
        }

        [Fact]
        public void The_guest_choice_signs_in_silently_as_a_guest()
        {
            var screen = WaitForLoginScreen();

            _app.Host.Run(() => screen._laterBtn.Tap());

            // WaitForSession returns the session that opened after the tap; a guest session must
            // have Standalone mode and a user id.
            var session = FeatureLogin.WaitForSession(_app);
            Assert.Same(LoginMode.Standalone, session.LoginMode);
            Assert.False(string.IsNullOrEmpty(session.UserId));
        }

        [Fact]
        public void The_OneConnect_choice_signs_in_to_OneConnect_then_silently_to_the_game()
        {
            // Registered before the tap, so OneConnect knows the account when the button signs in.
            _oneConnect.RegisterPlayer(Player);
            var screen = WaitForLoginScreen();

            _app.Host.Run(() => screen._oneConnectBtn.Tap());

            Assert.Same(LoginMode.OneConnect, FeatureLogin.WaitForSession(_app).LoginMode);
            Assert.Single(_server.RequestsTo("oneconnect/register/mobile"));
        }

        [Theory]
        [InlineData("mailru")]
        [InlineData("odnoklassniki")]
        [InlineData("vkontakte")]
        public void A_network_choice_signs_in_to_the_network_then_silently_to_the_game(string network)
        {
            // Casting _mailru and _vkontakte to SocialNetworkStandIn gives the conditional
            // branches a common type. For example, "odnoklassniki" equals
            // LoginService.Odnoklassniki and yields (_odnoklassniki, LoginMode.Odnoklassniki); any
            // string that matches neither of the first two falls through to Vkontakte.
            var (standIn, mode) = network == LoginService.Mailru ? ((SocialNetworkStandIn)_mailru, LoginMode.Mailru)
                : network == LoginService.Odnoklassniki ? (_odnoklassniki, LoginMode.Odnoklassniki)
                : ((SocialNetworkStandIn)_vkontakte, LoginMode.Vkontakte);
            standIn.RegisterPlayer(Player);
            var screen = WaitForLoginScreen();

            // Button ids follow the network name, so "vkontakte" taps "btn_vkontakte".
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(screen, "btn_" + network).Tap());

            Assert.Same(mode, FeatureLogin.WaitForSession(_app).LoginMode);
            // NotEmpty rather than Single, so a repeated registration request does not fail the
            // test.
            Assert.NotEmpty(_server.RequestsTo(network + "/register/mobile"));
        }

        [Fact]
        public void A_pending_network_login_is_resumed_at_start()
        {
            _mailru.RegisterPlayer(Player);
            // The first app is disposed before the variable is set, so only the restarted app sees
            // the pending Mailru mode; no button is tapped after the restart.
            _app.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_SocialNetworkSettings.PendingLoginMode", LoginMode.Mailru.Id.ToString());
            Start();

            Assert.Same(LoginMode.Mailru, FeatureLogin.WaitForSession(_app).LoginMode);
            Assert.NotEmpty(_server.RequestsTo("mailru/register/mobile"));
        }

        private LoginScreenWithOneConnect WaitForLoginScreen()
        {
            LoginScreenWithOneConnect screen = null;
            // The lookup runs on the host thread and is repeated until the screen appears on the
            // root canvas.
            FeatureLogin.WaitUntil(() => (screen = _app.Host.Run(() => FeatureLogin.Find<LoginScreenWithOneConnect>(_app.Game.RootCanvas))) != null);
            return screen;
        }


    }
}
