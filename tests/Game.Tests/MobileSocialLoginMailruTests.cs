/*
 * Runs the Mail.ru login from a bound login screen and through its commands. The constructor
 * points the app at _network through environment settings read by TestApp.Start, then puts the
 * private key into DynamicConfigStore once the app exists. OpenLoginScreen builds the screen on
 * the host and returns a task that LoginCompleted sets. The test taps Mail.ru in a second Host.Run
 * and waits on that task. The tests check the published SocialLoginEvent, ISocialNetworkSettings,
 * the cached Mail.ru data and the app id sent to the network. A fourth case logs in and out with
 * the commands alone. LoginScreenView here is shared with the Odnoklassniki, OneConnect and
 * Vkontakte tests.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Popups.Social.Contracts;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Mobile.Authentication.Mailru.Model;
using BRITEVEX.Mobile.SocialLogin.Mailru.Command;
using BRITEVEX.SocialLogin.API.Event;
using DynamicConfig;
using EventBus;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using SocialNetworks;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 078's Mail.ru login (on 076's login controller base) from the running program: the Mail.ru button of a login
    /// screen, bound by the program's binders, runs MailruLoginController as the screen's child; the sign-in goes through
    /// 104's SDK chain to the network's stand-in.
    /// </summary>
    [Collection("App")]
    public sealed class MobileSocialLoginMailruTests : IDisposable
    {
        /// <summary>
        /// Limit for each completed.Wait; on expiry Wait returns false and the test fails.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);
        /// <summary>
        /// Field initializers run before the constructor body, so _network and its BaseUrl exist
        /// when the environment variable is set.
        /// </summary>
        private readonly MailRuStandIn _network = MailRuStandIn.Start();
        private readonly TestApp _app;
        private readonly LoginScreenView _view = new LoginScreenView();
        private ControllerBase _screen;
        private BoundLoginController _bound;

        public MobileSocialLoginMailruTests()
        {
            // Set before TestApp.Start and cleared in Dispose; leaving them would carry this
            // network's address and app id into later tests of the "App" collection.
            Environment.SetEnvironmentVariable("GAME_SETTING_social_mailru_base_url", _network.BaseUrl);
            // The app id is given as the program's setting (what the server would push), the key as the server's push.
            Environment.SetEnvironmentVariable("GAME_SETTING_mailru_app_id", "7001");
            _app = TestApp.Start();
            // Needs the started app's DynamicConfigStore, so it comes after TestApp.Start.
            _app.Resolve<DynamicConfigStore>().Set("mailru:private_key", "mm-secret");
        }

        public void Dispose()
        {
            // Screen first (through the host), then the app, then _network, then the environment
            // settings.
            _app.Host.Run(() => _screen?.Dispose());
            _app.Dispose();
            _network.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_social_mailru_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_mailru_app_id", null);
        }

        /// <summary>
        /// Id "501" is what the login tests expect in the event, in the settings and in the cache.
        /// </summary>
        private static SocialAccount Ann() => new SocialAccount { Id = "501", FirstName = "Ann", LastName = "Lee", Nick = "annie" };

        /// <summary>A login screen with its buttons bound as the program binds them.</summary>
        private Task OpenLoginScreen()
        {
            // RunContinuationsAsynchronously keeps awaiting code off the thread that raises
            // LoginCompleted.
            var completed = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            _app.Host.Run(() =>
            {
                var canvas = new ContainerNode(_app.Game);
                _screen = new ControllerBase();
                _screen.SetCanvas(canvas);
                _screen.ViewContext = new ViewContext(canvas, "login-screen");
                _screen.Start();
                _bound = _app.Resolve<IControllerFactory>().CreateEx<BoundLoginController>()
                    .WithContext(_screen.ViewContext)
                    .Set(c => c.SetData("login-screen", _view))
                    .Build();
                // Attached before AddController, so a completion raised while the controller is
                // added is not missed.
                _bound.LoginCompleted += () => completed.TrySetResult(true);
                _screen.AddController(_bound);
            });
            // Returned before any tap; the caller taps and then waits on it.
            return completed.Task;
        }

        [Fact]
        public void The_Mailru_button_signs_in_remembers_the_player_and_announces_the_login()
        {
            _network.RegisterPlayer(Ann());
            var announced = new List<SocialLoginEvent>();
            // Only events published inside the using reach announced, and Assert.Single then
            // requires exactly one.
            using (_app.Resolve<IEventBusSubscriber>().Subscribe<SocialLoginEvent>("BRITEVEX.SocialLogin", "SocialLoginCompleted", announced.Add))
            {
                var completed = OpenLoginScreen();
                // The tap is a separate Host.Run after the screen is open, so the bound controller
                // is already listening to _view.
                _app.Host.Run(() => _view.TapMailru());

                Assert.True(completed.Wait(Timeout));
            }

            var login = Assert.Single(announced);
            Assert.Equal(LoginMode.Mailru, login.LoginMode);
            Assert.Equal("501", login.User.Id);
            Assert.Equal("501", _app.Resolve<ISocialNetworkSettings>().UserId);
            var cached = _app.Resolve<IMailruAuthenticationMobileDataProvider>();
            Assert.Equal("501", cached.Vid);
            // The cached token must be one _network handed out, not just any non-empty value.
            Assert.Contains(cached.AccessToken, _network.ValidTokens);
        }

        [Fact]
        public void The_Mailru_button_asks_the_network_for_the_app_id_the_settings_give()
        {
            _network.RegisterPlayer(Ann());
            var completed = OpenLoginScreen();
            _app.Host.Run(() => _view.TapMailru());

            Assert.True(completed.Wait(Timeout));
            // Exactly one authorize request must have been made, and its client_id must be "7001"
            // from GAME_SETTING_mailru_app_id.
            Assert.Equal("7001", Assert.Single(_network.RequestsTo("connect.mail.ru/oauth/authorize"))["client_id"]);
        }

        [Fact]
        public async Task Logout_forgets_the_cached_sign_in()
        {
            _network.RegisterPlayer(Ann());
            // Login here goes through the command directly, with no screen or tap.
            await _app.Resolve<ILoginToMailruCommand>().Login();

            await _app.Resolve<ILogoutFromMailruCommand>().Logout();

            var cached = _app.Resolve<IMailruAuthenticationMobileDataProvider>();
            // After Logout both cached fields are null, not merely changed.
            Assert.Null(cached.Vid);
            Assert.Null(cached.AccessToken);
        }

        /// <summary>A login screen's view offering the networks' buttons, tapped as the player taps them.</summary>
        internal sealed class LoginScreenView : IConnectToMailruAware, IConnectToOdnoklassnikiAware, IConnectToVkontakteAware, IConnectToOneConnectAware
        {
            /// <summary>
            /// One view for all four networks; each Tap method raises its matching event, and
            /// ?.Invoke ignores a tap with no subscriber.
            /// </summary>
            public event Action ConnectToMailru;
            public event Action ConnectToOdnoklassniki;
            public event Action ConnectToVkontakte;
            public event Action ConnectToOneConnect;

            public void TapMailru() => ConnectToMailru?.Invoke();
            public void TapOdnoklassniki() => ConnectToOdnoklassniki?.Invoke();
            public void TapVkontakte() => ConnectToVkontakte?.Invoke();
            public void TapOneConnect() => ConnectToOneConnect?.Invoke();
        }
    }
}
