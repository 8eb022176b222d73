/*
 * Extends the mobile session monitor so that a social-network login for the current login mode
 * runs through the matching login controller for Mailru, Odnoklassniki or Vkontakte. The
 * constructor only forwards its dependencies to the base class. LoginToSocialNetwork opens a child
 * view context, awaits the chosen controller's result, and on success publishes a
 * SocialLoginCompleted event on the event bus before reporting true.
 */
namespace BRITEVEX.Mobile.Relogin.Platforms.Controller
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Core;
    using EventBus;
    using Monosyne;
    using SF.Common.SocialNetwork;
    using SF.Common.View;
    using BRITEVEX.AutofacExtensions.Controllers;
    using BRITEVEX.AutofacExtensions.Factories;
    using BRITEVEX.Contracts.Session;
    using BRITEVEX.Contracts.SocialNetwork;
    using BRITEVEX.Mobile.Relogin.Controller;
    using BRITEVEX.Mobile.SocialLogin.Mailru.Controller;
    using BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Controller;
    using BRITEVEX.Mobile.SocialLogin.Vkontakte.Controller;
    using BRITEVEX.Relogin.Model;
    using BRITEVEX.Shared.OneConnect.Model;
    using BRITEVEX.SocialLogin.API.Event;
    using SocialNetwork.Features;

    public class PlatformsMobileSessionMonitorController : MobileSessionMonitorController
    {
        public PlatformsMobileSessionMonitorController(
            UIFactory uiFactory,
            IOverlayFactory overlayFactory,
            ControllerFactory controllerFactory,
            UnauthorizedSessionHandler unauthorizedSessionHandler,
            ISocialNetworkEventAggregator socialNetworkEventAggregator,
            IGameSession gameSession,
            IAutoLoginSettings autoLoginSettings,
            Game game,
            IOneConnectProfileProvider oneConnectProfileProvider,
            ISocialNetworkProfileProvider profileProvider,
            IEventBusPublisher eventBusPublisher)
            : base(
                uiFactory,
                overlayFactory,
                controllerFactory,
                unauthorizedSessionHandler,
                socialNetworkEventAggregator,
                gameSession,
                autoLoginSettings,
                game,
                oneConnectProfileProvider,
                profileProvider,
                eventBusPublisher)
        {
        }

        protected override async Task<bool> LoginToSocialNetwork()
        {
            LoginMode loginMode;
            OperationResult<SocialNetworkUser> result;
            // The child view context is disposed when the using block ends, after the login
            // controller has produced its result and before the success check below.
            using (var viewContext = this.ViewContext.CreateChild(CancellationToken.None))
            {
                // The mode is captured once so that the same value picks the controller and is
                // later put into the published event.
                loginMode = this.CurrentLoginMode;
                switch (loginMode)
                {
                    // Each case passes the controller factory and overlay factory, copies this
                    // controller's Source onto the new login controller, and runs it inside the
                    // child view context.
                    case var _ when loginMode == LoginMode.Mailru:
                        result = await this.CreateAndAddController<MailruLoginController, SocialNetworkUser>(
                            this._controllerFactory,
                            this.OverlayFactory,
                            c => c.Source = this.Source,
                            null,
                            viewContext);
                        break;
                    case var _ when loginMode == LoginMode.Odnoklassniki:
                        result = await this.CreateAndAddController<OdnoklassnikiLoginController, SocialNetworkUser>(
                            this._controllerFactory,
                            this.OverlayFactory,
                            c => c.Source = this.Source,
                            null,
                            viewContext);
                        break;
                    case var _ when loginMode == LoginMode.Vkontakte:
                        result = await this.CreateAndAddController<VkontakteLoginController, SocialNetworkUser>(
                            this._controllerFactory,
                            this.OverlayFactory,
                            c => c.Source = this.Source,
                            null,
                            viewContext);
                        break;
                    // Any mode other than the three above throws before a controller is created,
                    // so no event is published.
                    default:
                        throw new InvalidOperationException($"Unsupported login mode received {loginMode}");
                }
            }

            // Success needs three things: this controller must still be alive, the operation must
            // have completed, and it must carry a non-null user; for example a completed result
            // with a null user returns false and publishes nothing.
            if (this.IsControllerAlive && result.IsCompleted && result.Result != null)
            {
                // The event carries the captured login mode and the signed-in user.
                this.EventBusPublisher.Publish(
                    "BRITEVEX.SocialLogin",
                    "SocialLoginCompleted",
                    new SocialLoginEvent(loginMode, result.Result));
                return true;
            }

            return false;
        }
    }
}
