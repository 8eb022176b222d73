/*
 * Checks the OneConnect button of a bound login screen against _service.
 * OpenLoginScreenAndTapOneConnect builds the screen, adds the bound controller and taps OneConnect
 * in a single Host.Run. It returns a task set by LoginCompleted. With a registered player, the
 * token OneConnectClient holds must be one _service issued. With no player, the test waits for one
 * authorize request, then for the bound controller's children to empty. It expects no completion
 * and no token.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Popups.Social.Contracts;
using Monosyne.Scene.V3;
using OneConnect;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using SocialNetworks;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 080's OneConnect login from the running program: the OneConnect button of a login screen, bound by the program's
    /// binders, runs the registered OneConnectLoginController, which signs the player in to the account service in the
    /// in-app browser and gives the token (the game server login is left to a later step).
    /// </summary>
    [Collection("App")]
    public sealed class MobileSocialLoginOneConnectTests : IDisposable
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);
        /// <summary>
        /// Created as a field initializer, so BaseUrl is ready when the constructor sets the
        /// environment.
        /// </summary>
        private readonly OneConnectStandIn _service = OneConnectStandIn.Start();
        private readonly TestApp _app;
        private readonly MobileSocialLoginMailruTests.LoginScreenView _view = new MobileSocialLoginMailruTests.LoginScreenView();
        private ControllerBase _screen;
        private BoundLoginController _bound;

        public MobileSocialLoginOneConnectTests()
        {
            // Set before TestApp.Start and cleared in Dispose.
            Environment.SetEnvironmentVariable("GAME_SETTING_social_oneconnect_base_url", _service.BaseUrl);
            _app = TestApp.Start();
        }

        public void Dispose()
        {
            // Screen through the host, then the app, then _service.
            _app.Host.Run(() => _screen?.Dispose());
            _app.Dispose();
            _service.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_social_oneconnect_base_url", null);
        }

        private Task OpenLoginScreenAndTapOneConnect()
        {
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
                // Attached before the controller is added and tapped, so a completion during this
                // Host.Run is caught.
                _bound.LoginCompleted += () => completed.TrySetResult(true);
                _screen.AddController(_bound);
                // Tapping within the same Host.Run: the button is used right after the bound
                // controller joins the screen.
                _view.TapOneConnect();
            });
            return completed.Task;
        }

        [Fact]
        public void The_OneConnect_button_gets_the_players_token_from_the_account_service()
        {
            _service.RegisterPlayer(new SocialAccount { Id = "oc-1", FirstName = "Oleg" });

            Assert.True(OpenLoginScreenAndTapOneConnect().Wait(Timeout));

            // Token is read from the app's OneConnectClient after login completed.
            var token = _app.Resolve<OneConnectClient>().Token;
            Assert.Contains(token, _service.ValidTokens);
        }

        [Fact]
        public void A_player_without_an_account_closes_the_sign_in_and_stays_on_the_login_screen()
        {
            // No player is registered with _service in this test.
            var completed = OpenLoginScreenAndTapOneConnect();

            // SpinUntil polls until exactly one authorize request arrived or Timeout passes.
            Assert.True(SpinWait.SpinUntil(() => _service.RequestsTo("authorize").Count == 1, Timeout));
            // The child count is read inside Host.Run; zero children means the sign-in controller
            // under the bound one is gone.
            Assert.True(SpinWait.SpinUntil(() => _app.Host.Run(() => _bound.Controllers.Count == 0), Timeout));
            // Checked after the children emptied, so LoginCompleted was not raised by that
            // closing.
            Assert.False(completed.IsCompleted);
            Assert.Null(_app.Resolve<OneConnectClient>().Token);
        }
    }
}
