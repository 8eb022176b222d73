/*
 * Connects a login screen to Apple sign-in. Bind checks whether the screen's
 * ConnectToLoginModeAware object supports Apple sign-in, stores the parameters and subscribes to
 * its ConnectToAppleSignIn event. When that event fires, an AppleSignInLoginController is added
 * under the parent in a child view context. A completed, non-null result then tells the parent
 * that login finished.
 */
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Popups.Social.Contracts;
using BRITEVEX.SocialLogin.API.Controller;
using SocialNetwork.Features;
using SF.Common.View;

namespace BRITEVEX.Mobile.SocialLogin.AppleSignIn.Controller
{
    public class ConnectToAppleIdBinder : IConnectToLoginModeBinder
    {
        public event System.Action ConnectToAppleSignIn;

        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;

        /// <summary>
        /// Kept from the last Bind that matched and read later by the event handler, so another
        /// matching Bind replaces it.
        /// </summary>
        private LoginParams _loginParams;

        public ConnectToAppleIdBinder(
            IControllerFactory controllerFactory,
            IOverlayFactory overlayFactory)
        {
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
        }

        public void Bind(LoginParams loginParams)
        {
            // Screens without Apple sign-in support are left unbound, and their parameters are not
            // stored.
            if (loginParams.ConnectToLoginModeAware is IConnectToAppleSignInAware connectToAppleSignInAware)
            {
                _loginParams = loginParams;
                connectToAppleSignInAware.ConnectToAppleSignIn += LoginToAppleId;
            }
        }

        private async void LoginToAppleId()
        {
            var controller = _loginParams.Parent;
            var context = controller.ViewContext.CreateChild();

            var result = await controller.CreateAndAddController<AppleSignInLoginController, SocialNetworkUser>(
                _controllerFactory
                , _overlayFactory
                , c =>
                {
                    // Forces a fresh account choice, so no stored identifier is passed to Apple.
                    c.LoginFromUserChoise = true;
                }
                , null
                , context);

            // Null results, such as a cancel, an error, or an empty identifier, do not trigger
            // OnLoginCompleted.
            if (result.IsCompleted && result.Result != null)
                controller.OnLoginCompleted();
        }
    }
}
