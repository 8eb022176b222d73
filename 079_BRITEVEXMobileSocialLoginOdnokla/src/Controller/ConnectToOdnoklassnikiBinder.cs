/*
 * Connects a login screen's Odnoklassniki request to the Odnoklassniki login controller. Bind
 * stores the login parameters and subscribes to the screen's ConnectToOdnoklassniki event, but
 * only when the screen implements IConnectToOdnoklassnikiAware. When the event fires, the handler
 * opens an OdnoklassnikiLoginController as a child of the parent controller and tells the parent
 * that login completed if a user came back.
 */
using System.Diagnostics.CodeAnalysis;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Popups.Social.Contracts;
using BRITEVEX.SocialLogin.API.Controller;
using Core;
using SocialNetwork.Features;

namespace BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Controller
{
    public class ConnectToOdnoklassnikiBinder : IConnectToLoginModeBinder
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;

        private LoginParams _loginParams;

        public ConnectToOdnoklassnikiBinder(IControllerFactory controllerFactory, IOverlayFactory overlayFactory)
        {
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
        }

        #region Implementation of IConnectToLoginModeBinder

        public void Bind(LoginParams loginParams)
        {
            var connectToOdnoklassnikiAware = loginParams.ConnectToLoginModeAware as IConnectToOdnoklassnikiAware;
            if (connectToOdnoklassnikiAware != null)
            {
                // Each matching Bind replaces the stored parameters and adds one more handler.
                // Handlers read this field when the event fires, so every handler uses the most
                // recent parameters.
                _loginParams = loginParams;
                connectToOdnoklassnikiAware.ConnectToOdnoklassniki += LoginToOdnoklassniki;
            }
        }

        #endregion

        /// <summary>
        /// Because the handler is async void, any exception from creating or running the child
        /// controller goes to the synchronization context, not to the code that raised the event.
        /// </summary>
        [SuppressMessage("ReSharper", "AsyncVoidMethod")]
        private async void LoginToOdnoklassniki()
        {
            var controller = _loginParams.Parent;
            var loginSource = _loginParams.LoginSource;
            var result = await controller.CreateAndAddController<OdnoklassnikiLoginController, SocialNetworkUser>(
                _controllerFactory,
                _overlayFactory,
                c => { c.Source = loginSource; },
                viewContext: controller.ViewContext.CreateChild());

            // A result that did not complete, or that holds a null user, leaves the parent
            // untouched.
            if (result.IsCompleted && result.Result != null)
            {
                controller.OnLoginCompleted();
            }
        }
    }
}
