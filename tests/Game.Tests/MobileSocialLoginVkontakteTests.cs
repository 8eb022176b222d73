/*
 * Runs the Vkontakte login from a bound login screen and through its commands. The constructor
 * sets the network's base URL in the environment before TestApp.Start, then writes the app id into
 * DynamicConfigStore. OpenLoginScreen builds the screen on the host with the view shared from
 * MobileSocialLoginMailruTests and returns a task set by LoginCompleted. The button test taps
 * Vkontakte and checks the published SocialLoginEvent, ISocialNetworkSettings.UserId and the
 * cached id and token. The logout test logs in with the command alone and expects the cache
 * cleared.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Popups.Social.Contracts;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Mobile.Authentication.Vkontakte.Model;
using BRITEVEX.Mobile.SocialLogin.Vkontakte.Command;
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
    /// 081's Vkontakte login from the running program: the Vkontakte button of a login screen, bound by the program's
    /// binders, runs VkontakteLoginController as the screen's child; the sign-in goes through 106's SDK chain to the
    /// network's stand-in.
    /// </summary>
    [Collection("App")]
    public sealed class MobileSocialLoginVkontakteTests : IDisposable
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);
        /// <summary>
        /// Started as a field initializer so its BaseUrl exists when the constructor runs.
        /// </summary>
        private readonly VkontakteStandIn _network = VkontakteStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// The Mail.ru tests' view also raises ConnectToVkontakte.
        /// </summary>
        private readonly MobileSocialLoginMailruTests.LoginScreenView _view = new MobileSocialLoginMailruTests.LoginScreenView();
        private ControllerBase _screen;

        public MobileSocialLoginVkontakteTests()
        {
            // Needed before TestApp.Start; cleared in Dispose so other tests of the collection do
            // not inherit it.
            Environment.SetEnvironmentVariable("GAME_SETTING_social_vkontakte_base_url", _network.BaseUrl);
            _app = TestApp.Start();
            var config = _app.Resolve<DynamicConfigStore>();
            // Only the app id is configured, after start, through the resolved store.
            config.Set("vkontakte:app_id", "6100");
        }

        public void Dispose()
        {
            // Screen first through the host, then the app, then _network.
            _app.Host.Run(() => _screen?.Dispose());
            _app.Dispose();
            _network.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_social_vkontakte_base_url", null);
        }

        private Task OpenLoginScreen()
        {
            var completed = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            _app.Host.Run(() =>
            {
                var canvas = new ContainerNode(_app.Game);
                _screen = new ControllerBase();
                _screen.SetCanvas(canvas);
                _screen.ViewContext = new ViewContext(canvas, "login-screen");
                _screen.Start();
                // Local, since only its LoginCompleted is used.
                var bound = _app.Resolve<IControllerFactory>().CreateEx<BoundLoginController>()
                    .WithContext(_screen.ViewContext)
                    .Set(c => c.SetData("login-screen", _view))
                    .Build();
                // Subscribed before AddController to catch a completion raised while the
                // controller is added.
                bound.LoginCompleted += () => completed.TrySetResult(true);
                _screen.AddController(bound);
            });
            return completed.Task;
        }

        [Fact]
        public void The_Vkontakte_button_signs_in_remembers_the_player_and_announces_the_login()
        {
            // Id "700" must come back in the event, the settings and the cache.
            _network.RegisterPlayer(new SocialAccount { Id = "700", FirstName = "Vera", LastName = "Nox", Nick = "vee" });
            var announced = new List<SocialLoginEvent>();
            // Events outside the using are not collected, so Assert.Single counts this login's
            // events only.
            using (_app.Resolve<IEventBusSubscriber>().Subscribe<SocialLoginEvent>("BRITEVEX.SocialLogin", "SocialLoginCompleted", announced.Add))
            {
                var completed = OpenLoginScreen();
                _app.Host.Run(() => _view.TapVkontakte());

                // Waits on the completion task outside the host, up to Timeout.
                Assert.True(completed.Wait(Timeout));
            }

            var login = Assert.Single(announced);
            Assert.Equal(LoginMode.Vkontakte, login.LoginMode);
            Assert.Equal("700", login.User.Id);
            // The signed-in id also lands in the app's social network settings.
            Assert.Equal("700", _app.Resolve<ISocialNetworkSettings>().UserId);
            var cached = _app.Resolve<IVkontakteAuthenticationMobileDataProvider>();
            Assert.Equal("700", cached.UserSnId);
            // The cached token must be one _network issued.
            Assert.Contains(cached.AccessToken, _network.ValidTokens);
        }

        [Fact]
        public async Task Logout_forgets_the_cached_sign_in()
        {
            _network.RegisterPlayer(new SocialAccount { Id = "700", FirstName = "Vera", LastName = "Nox", Nick = "vee" });
            // Login through the command with no screen, followed by Logout.
            await _app.Resolve<ILoginToVkontakteCommand>().Login();

            await _app.Resolve<ILogoutFromVkontakteCommand>().Logout();

            var cached = _app.Resolve<IVkontakteAuthenticationMobileDataProvider>();
            // Both cached values must be null after Logout.
            Assert.Null(cached.UserSnId);
            Assert.Null(cached.AccessToken);
        }
    }
}
