/*
 * Connects a login screen to the Mailru flow. Bind checks whether the screen exposes the Mailru
 * connect event and, if it does, stores the login parameters and subscribes to that event. When
 * the event fires, a MailruLoginController is created as a child of the parent controller and
 * given the login source. The parent is told that login completed only when the child finishes
 * with a non-null user.
 */
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Popups.Social.Contracts;
using BRITEVEX.Mobile.SocialLogin.Mailru;
using SF.Common.View;
using BRITEVEX.SocialLogin.API.Controller;
using SocialNetwork.Features;

namespace BRITEVEX.Mobile.SocialLogin.Mailru.Controller
{
    public class ConnectToMailruBinder : IConnectToLoginModeBinder
    {
        public ConnectToMailruBinder(IControllerFactory controllerFactory, IOverlayFactory overlayFactory)
        {
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
        }

        public void Bind(LoginParams loginParams)
        {
            if (loginParams.ConnectToLoginModeAware is IConnectToMailruAware connectToAware)
            {
                // Only the most recent matching LoginParams is kept, so after a second Bind every
                // earlier subscription also uses the newer parameters.
                _loginParams = loginParams;

                connectToAware.ConnectToMailru += LoginToMailru;
            }
        }

        private async void LoginToMailru()
        {
            var controller = _loginParams.Parent;
            var loginSource = _loginParams.LoginSource;

            var operationResult = await controller.CreateAndAddController<MailruLoginController, SocialNetworkUser>(
                _controllerFactory,
                _overlayFactory,
                loginMmController => loginMmController.Source = loginSource,
                viewContext: controller.ViewContext.CreateChild()
            );

            if (operationResult.IsCompleted && operationResult.Result != null)
            {
                controller.OnLoginCompleted();
            }
        }

        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;

        private LoginParams _loginParams;
    }
}
