using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Mobile.Authentication.Mailru.Model;
using BRITEVEX.Mobile.Login.Platforms.View;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.SocialLogin.API.Command;
using DynamicConfig;
using MailRu;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json.Linq;
using Server;
using SM.Login.API.Command;
using SocialNetworks;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 074's "connect a social account" and log-out in the started program, on the Mail.ru SDK stand-in and the game
    /// server stand-in: the player signs in on the start-up login screen (as a guest, or with Mail.ru); a feature opens
    /// the connect popup under its root controller (ISocialLoginCommand), the player's Mail.ru account is linked to the
    /// current game account; the logout signs the player out of Mail.ru too.
    /// </summary>
    [Collection("App")]
    public sealed class MobileLoginConnectAndLogoutTests : IDisposable
    {
        // A feature root the orchestrator starts for every signed-in player (024's, no flags needed).
        private const string FeatureRoot = "ResourceSelectorRootController";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly MailRuStandIn _mailru = MailRuStandIn.Start();
        private readonly TestApp _app;

        public MobileLoginConnectAndLogoutTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            Environment.SetEnvironmentVariable("GAME_SETTING_social_mailru_base_url", _mailru.BaseUrl);
            _server.Login.UseNetwork(LoginService.Mailru, _mailru.BaseUrl);
            _mailru.RegisterPlayer(new SocialAccount { Id = "501", FirstName = "Ann", LastName = "Lee" });
            _app = TestApp.Start();
            var config = _app.Resolve<DynamicConfigStore>();
            config.Set("mailru:app_id", "7001");
            config.Set("mailru:private_key", "mm-secret");
        }

        public void Dispose()
        {
            _app.Dispose();
            _mailru.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_social_mailru_base_url", null);
        }

        [Fact]
        public async Task Connecting_Mailru_from_a_feature_links_it_to_the_current_account()
        {
            SignInOnTheStartScreen(screen => screen._laterBtn);
            var guestSession = _app.Resolve<ISessionTokenProvider>().SessionToken;

            await _app.Resolve<ISocialLoginCommand>().Execute(new SocialLoginParams(FeatureRoot, "profile"));
            var popup = WaitForConnectPopup();
            // Shown with its close button (the close state of the popup's layout).
            Assert.Equal("show", _app.Host.Run(() => popup._closeBtnStatus.StateMachine.ActiveState.Id));
            _app.Host.Run(() => Button(popup, "btn_mailru").Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("mailru/connect/mobile").Count == 1);
            var link = JObject.Parse(_server.RequestsTo("mailru/connect/mobile").Single().Body);
            Assert.Equal(guestSession, (string)link["sessionToken"]);
            Assert.Equal("501", (string)link["vid"]);
            // The server now knows the Mail.ru account as the guest's: signing in with it finds an account.
            var registration = await Post("mailru/register/mobile", new JObject { ["accessToken"] = link["accessToken"], ["vid"] = "501" });
            Assert.False((bool)registration["firstRegistration"]);
            Assert.Null(FindConnectPopup());
        }

        [Fact]
        public async Task Closing_the_connect_popup_links_nothing()
        {
            SignInOnTheStartScreen(screen => screen._laterBtn);

            await _app.Resolve<ISocialLoginCommand>().Execute(new SocialLoginParams(FeatureRoot, "profile"));
            var popup = WaitForConnectPopup();
            _app.Host.Run(() => popup._closeBtn.Tap());

            FeatureLogin.WaitUntil(() => FindConnectPopup() == null);
            Assert.Null(_app.Resolve<IMailRu>().CurrentSession);
            Assert.Empty(_server.RequestsTo("mailru/connect/mobile"));
        }

        [Fact]
        public async Task Logging_out_after_a_Mailru_sign_in_signs_out_of_Mailru_too()
        {
            SignInOnTheStartScreen(screen => Button(screen, "btn_mailru"));
            Assert.Same(LoginMode.Mailru, _app.Resolve<ILastRegistrationModeProvider>().LastRegistrationMode);
            Assert.NotNull(_app.Resolve<IMailRu>().CurrentSession);

            await _app.Resolve<LogoutBaseCommand>().Execute();

            Assert.Null(_app.Resolve<IMailRu>().CurrentSession);
            var cached = _app.Resolve<IMailruAuthenticationMobileDataProvider>();
            Assert.Null(cached.Vid);
            Assert.Null(cached.AccessToken);
            var loginSettings = _app.Resolve<BRITEVEX.Authentication.Login.LoginSettings>();
            Assert.Equal(LoginMode.None.Id, loginSettings.LastRegistrationMode.Value);
            Assert.Null(loginSettings.RefreshToken.Value);
        }

        /// <summary>Taps a button of the start-up login screen and waits until the start has opened the signed-in session.</summary>
        private void SignInOnTheStartScreen(Func<LoginScreenWithOneConnect, ButtonNode> button)
        {
            var root = _app.Game.RootCanvas;
            LoginScreenWithOneConnect screen = null;
            FeatureLogin.WaitUntil(() => (screen = _app.Host.Run(() => FeatureLogin.Find<LoginScreenWithOneConnect>(root))) != null);
            _app.Host.Run(() => button(screen).Tap());
            var orchestrator = _app.Resolve<ModulesOrchestrator>();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => orchestrator.GetByTag(FeatureRoot)) != null, 10000);
        }

        private LoginScreenWithOneConnect WaitForConnectPopup()
        {
            LoginScreenWithOneConnect popup = null;
            FeatureLogin.WaitUntil(() => (popup = FindConnectPopup()) != null);
            return popup;
        }

        /// <summary>The connect popup, shown in the feature's view (the orchestrator's root view).</summary>
        private LoginScreenWithOneConnect FindConnectPopup()
        {
            var featureView = _app.Resolve<ModulesOrchestrator>().RootViewContext.View;
            return _app.Host.Run(() => FeatureLogin.Find<LoginScreenWithOneConnect>(featureView));
        }

        private async Task<JObject> Post(string path, JObject body)
        {
            using (var client = new HttpClient())
            {
                var response = await client.PostAsync(_server.BaseUrl.TrimEnd('/') + "/" + path, new StringContent(body.ToString()));
                return JObject.Parse(await response.Content.ReadAsStringAsync());
            }
        }

        private static ButtonNode Button(AbstractNode node, string id) => FeatureLogin.Find<ButtonNode>(node, id);

    }
}
