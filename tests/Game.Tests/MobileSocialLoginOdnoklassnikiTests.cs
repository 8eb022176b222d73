/*
 * Runs the Odnoklassniki login from a bound login screen and through its commands. Before the app
 * starts, the constructor sets the network's base URL in the environment. After that it writes the
 * app id and both keys into DynamicConfigStore. OpenLoginScreen builds the screen on the host with
 * the view shared from MobileSocialLoginMailruTests and returns a task set by LoginCompleted. The
 * button test taps Odnoklassniki and checks the published SocialLoginEvent,
 * ISocialNetworkSettings.UserId and the cached uid and token. The logout test logs in with the
 * command alone and expects both cached values cleared.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Popups.Social.Contracts;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Mobile.Authentication.Odnoklassniki.Model;
using BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Command;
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
    /// 079's Odnoklassniki login from the running program: the Odnoklassniki button of a login screen, bound by the program's
    /// binders, runs OdnoklassnikiLoginController as the screen's child; the sign-in goes through 105's SDK chain to the
    /// network's stand-in.
    /// </summary>
    [Collection("App")]
    public sealed class MobileSocialLoginOdnoklassnikiTests : IDisposable
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);
        /// <summary>
        /// Started as a field initializer, before the constructor reads its BaseUrl.
        /// </summary>
        private readonly OdnoklassnikiStandIn _network = OdnoklassnikiStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Reuses the Mail.ru tests' view, which also raises ConnectToOdnoklassniki.
        /// </summary>
        private readonly MobileSocialLoginMailruTests.LoginScreenView _view = new MobileSocialLoginMailruTests.LoginScreenView();
        private ControllerBase _screen;

        public MobileSocialLoginOdnoklassnikiTests()
        {
            // Must be set before TestApp.Start; Dispose clears it so it does not reach later tests
            // in the collection.
            Environment.SetEnvironmentVariable("GAME_SETTING_social_odnoklassniki_base_url", _network.BaseUrl);
            _app = TestApp.Start();
            // All three values go in after the app started, because the store is resolved from it.
            var config = _app.Resolve<DynamicConfigStore>();
            config.Set("odnoklassniki:app_id", "512000");
            config.Set("odnoklassniki:public_key", "CBA-public");
            config.Set("odnoklassniki:private_key", "ok-secret");
        }

        public void Dispose()
        {
            // Disposes the screen through the host before disposing the app, then _network.
            _app.Host.Run(() => _screen?.Dispose());
            _app.Dispose();
            _network.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_social_odnoklassniki_base_url", null);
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
                // Kept local: these tests need only the completion task, not the controller.
                var bound = _app.Resolve<IControllerFactory>().CreateEx<BoundLoginController>()
                    .WithContext(_screen.ViewContext)
                    .Set(c => c.SetData("login-screen", _view))
                    .Build();
                // Subscribed before AddController so no completion is missed.
                bound.LoginCompleted += () => completed.TrySetResult(true);
                _screen.AddController(bound);
            });
            return completed.Task;
        }

        [Fact]
        public void The_Odnoklassniki_button_signs_in_remembers_the_player_and_announces_the_login()
        {
            // Id "9001" is the value the event, settings and cache must all report.
            _network.RegisterPlayer(new SocialAccount { Id = "9001", FirstName = "Olga", LastName = "Pak", Age = "31" });
            var announced = new List<SocialLoginEvent>();
            // Disposing the subscription bounds announced to this login, so Assert.Single proves
            // one event.
            using (_app.Resolve<IEventBusSubscriber>().Subscribe<SocialLoginEvent>("BRITEVEX.SocialLogin", "SocialLoginCompleted", announced.Add))
            {
                var completed = OpenLoginScreen();
                _app.Host.Run(() => _view.TapOdnoklassniki());

                // Waits outside the host for LoginCompleted, up to Timeout.
                Assert.True(completed.Wait(Timeout));
            }

            var login = Assert.Single(announced);
            Assert.Equal(LoginMode.Odnoklassniki, login.LoginMode);
            Assert.Equal("9001", login.User.Id);
            Assert.Equal("9001", _app.Resolve<ISocialNetworkSettings>().UserId);
            var cached = _app.Resolve<IOdnoklassnikiAuthenticationMobileDataProvider>();
            Assert.Equal("9001", cached.Uid);
            // The cached token must be one _network issued.
            Assert.Contains(cached.AccessToken, _network.ValidTokens);
        }

        [Fact]
        public async Task Logout_forgets_the_cached_sign_in()
        {
            _network.RegisterPlayer(new SocialAccount { Id = "9001", FirstName = "Olga", LastName = "Pak", Age = "31" });
            // Command login without a screen, then Logout on the same app.
            await _app.Resolve<ILoginToOdnoklassnikiCommand>().Login();

            await _app.Resolve<ILogoutFromOdnoklassnikiCommand>().Logout();

            var cached = _app.Resolve<IOdnoklassnikiAuthenticationMobileDataProvider>();
            // Both cached fields must be null after Logout.
            Assert.Null(cached.Uid);
            Assert.Null(cached.AccessToken);
        }
    }
}
