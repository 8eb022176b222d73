/*
 * Connects a login screen to the OneConnect login flow. Bind subscribes to the screen's
 * ConnectToOneConnect event, and each time the event fires a OneConnect login controller is
 * created under the parent controller. The parent's OnLoginCompleted is raised only when that
 * login produces user info.
 */
using System;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Popups.Social.Contracts;
using BRITEVEX.SocialLogin.API.Controller;

namespace BRITEVEX.Mobile.SocialLogin.OneConnect.Controller
{
    public class ConnectToOneConnectBinder : IConnectToLoginModeBinder
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;
        /// <summary>
        /// Set only by Bind, and only when the screen supports OneConnect, so the handler always
        /// reads the params of the most recent successful Bind.
        /// </summary>
        private LoginParams _loginParams;

        public ConnectToOneConnectBinder(
                IControllerFactory controllerFactory,
                IOverlayFactory overlayFactory)
        {
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
        }

        public void Bind(LoginParams loginParams)
        {
            // Screens that do not implement IConnectToOneConnectAware are ignored, and nothing is
            // stored for them.
            var aware = loginParams.ConnectToLoginModeAware as IConnectToOneConnectAware;
            if (aware != null)
            {
                _loginParams = loginParams;
                // Binding twice adds the handler twice, which starts two logins per event; the
                // second Bind also replaces the stored params.
                aware.ConnectToOneConnect += this.LoginToOneConnect;
            }
        }

        /// <summary>
        /// async void because it is an event handler, so an exception thrown after the first await
        /// is not returned to whoever raised the event.
        /// </summary>
        private async void LoginToOneConnect()
        {
            var controller = this._loginParams.Parent;
            var loginSource = this._loginParams.LoginSource;
            var result = await controller
                    .CreateAndAddController<OneConnectLoginController, global::BRITEVEX.Social.OneConnect.Model.OneConnectUserInfo>(
                            this._controllerFactory,
                            this._overlayFactory,
                            c => { c.Source = loginSource; },
                            null,
                            controller.ViewContext.CreateChild());

            // A null result, such as the one produced when the login ends without user info, skips
            // OnLoginCompleted.
            if (result.IsCompleted && result.Result != null)
            {
                controller.OnLoginCompleted.Invoke();
            }
        }
    }
}
