/*
 * Drives the Apple sign-in through a login screen built on the app's host. Each test resets
 * AppleIdStandIn, starts a TestApp and registers an Apple account. It then opens the screen with
 * OpenLoginScreen and raises the view's ConnectToAppleSignIn through TapApple, which blocks until
 * BoundLoginController reports LoginCompleted or Timeout passes. The first test compares the
 * published SocialLoginEvent with the registered account and with the user IAppleIdUserStorage
 * keeps. The second reuses one screen for three taps to see when LoginSettings.SessionToken
 * survives. Controller and view work runs inside _app.Host.Run, while the waits run outside it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AppleId;
using AppleId.Model;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Authentication.Login;
using BRITEVEX.CommonViews.Popups.Social.Contracts;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Mobile.SocialLogin.AppleSignIn.Storage;
using BRITEVEX.SocialLogin.API.Event;
using EventBus;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 077's sign in with Apple ID from the running program: the Apple button of a login screen, bound by the program's
    /// binders, runs AppleSignInLoginController as the screen's child; the sign-in goes through the program's IAppleId
    /// (the device's Sign in with Apple stand-in) and the Apple ID user is kept on the device.
    /// </summary>
    [Collection("App")]
    public sealed class MobileSocialLoginAppleSignInTests : IDisposable
    {
        /// <summary>
        /// Upper bound on each wait for a login; when it passes, Wait returns false and the test's
        /// Assert.True fails instead of hanging.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);
        private readonly TestApp _app;
        private readonly LoginScreenView _view = new LoginScreenView();
        /// <summary>
        /// Both stay null until OpenLoginScreen runs, which is why Dispose reaches _screen with ?.
        /// for a test that failed earlier.
        /// </summary>
        private ControllerBase _screen;
        private BoundLoginController _bound;

        public MobileSocialLoginAppleSignInTests()
        {
            // Reset runs here and again in Dispose, so each test starts and ends with
            // AppleIdStandIn reset.
            AppleIdStandIn.Reset();
            _app = TestApp.Start();
        }

        public void Dispose()
        {
            // The screen, and with it the added bound controller, is disposed through the host
            // before the app itself is disposed.
            _app.Host.Run(() => _screen?.Dispose());
            _app.Dispose();
            AppleIdStandIn.Reset();
        }

        /// <summary>
        /// The default id gives the first player; passing another id, as the second test does with
        /// "005678.max", gives a different Apple ID with the same names and email.
        /// </summary>
        private static AppleAccount Zoe(string id = "001234.zoe") =>
            new AppleAccount { UserIdentifier = id, FirstName = "Zoë", LastName = "Ng", Email = "zoe@example.com" };

        private void OpenLoginScreen()
        {
            _app.Host.Run(() =>
            {
                var canvas = new ContainerNode(_app.Game);
                _screen = new ControllerBase();
                _screen.SetCanvas(canvas);
                _screen.ViewContext = new ViewContext(canvas, "login-screen");
                _screen.Start();
                // The bound controller shares the screen's view context and gets _view as its data
                // under the same "login-screen" key the context was created with.
                _bound = _app.Resolve<IControllerFactory>().CreateEx<BoundLoginController>()
                    .WithContext(_screen.ViewContext)
                    .Set(c => c.SetData("login-screen", _view))
                    .Build();
                _screen.AddController(_bound);
            });
        }

        /// <summary>The player taps the Apple button; true once the screen's login completed.</summary>
        private bool TapApple()
        {
            // RunContinuationsAsynchronously keeps anything continuing on this task off the thread
            // that raises LoginCompleted inside Host.Run.
            var completed = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Action onCompleted = () => completed.TrySetResult(true);
            // Subscribed before the tap, since LoginCompleted may already fire while Host.Run is
            // still executing TapApple.
            _bound.LoginCompleted += onCompleted;
            try
            {
                _app.Host.Run(() => _view.TapApple());
                return completed.Task.Wait(Timeout);
            }
            finally
            {
                // Removing the handler leaves the next TapApple's handler as the only one; the
                // second test taps three times on one bound controller.
                _bound.LoginCompleted -= onCompleted;
            }
        }

        [Fact]
        public void The_Apple_button_signs_in_keeps_the_Apple_user_and_announces_the_login()
        {
            AppleIdStandIn.RegisterUser(Zoe());
            var announced = new List<SocialLoginEvent>();
            // Disposing the subscription at the end of the using limits announced to events raised
            // during this login, so Assert.Single proves exactly one was published.
            using (_app.Resolve<IEventBusSubscriber>().Subscribe<SocialLoginEvent>("BRITEVEX.SocialLogin", "SocialLoginCompleted", announced.Add))
            {
                OpenLoginScreen();
                Assert.True(TapApple());
            }

            var login = Assert.Single(announced);
            Assert.Equal(LoginMode.AppleSignIn, login.LoginMode);
            Assert.Equal(("001234.zoe", "zoe@example.com"), (login.User.Id, login.User.Email));
            // UserOfToken maps the announced access token back to a user id, which must be the
            // signed-in user's.
            Assert.Equal(AppleIdStandIn.UserOfToken(login.User.AccessToken), login.User.Id);
            Assert.True(_app.Resolve<IAppleIdUserStorage>().TryGetUser(out var kept));
            Assert.Equal((login.User.Id, login.User.AccessToken, login.User.AuthCode), (kept.userIdentifier, kept.identityToken, kept.authCode));
        }

        [Fact]
        public void Another_Apple_ID_replaces_the_kept_user_and_forgets_the_saved_login()
        {
            AppleIdStandIn.RegisterUser(Zoe());
            OpenLoginScreen();
            Assert.True(TapApple());
            // A session token set after the first login plays the saved login that the later taps
            // either keep or clear.
            var saved = _app.Resolve<LoginSettings>();
            saved.SessionToken.Value = "s-of-zoe";

            // The same Apple ID again keeps the saved login.
            Assert.True(TapApple());
            Assert.Equal("s-of-zoe", saved.SessionToken.Value);

            // The next tap signs in as "005678.max", a different Apple ID from the kept
            // "001234.zoe".
            AppleIdStandIn.RegisterUser(Zoe("005678.max"));
            Assert.True(TapApple());
            Assert.Null(saved.SessionToken.Value);
            // The bool result is not checked here; kept is asserted directly and would be null if
            // nothing was kept.
            _app.Resolve<IAppleIdUserStorage>().TryGetUser(out AppleIdUser kept);
            Assert.Equal("005678.max", kept.userIdentifier);
        }

        /// <summary>A login screen's view offering the Apple button, tapped as the player taps it.</summary>
        private sealed class LoginScreenView : IConnectToAppleSignInAware
        {
            /// <summary>
            /// Raised only by TapApple; ?.Invoke makes a tap with no subscriber do nothing.
            /// </summary>
            public event Action ConnectToAppleSignIn;

            public void TapApple() => ConnectToAppleSignIn?.Invoke();
        }
    }
}
