/*
 * Connects a login screen's Vkontakte button to the login flow. Bind subscribes only when the
 * screen's login-mode object implements IConnectToVkontakteAware, and it keeps the parameters for
 * later. When the event fires, LoginToVkontakte opens a VkontakteLoginController as a child of the
 * parent controller and reports a successful login back to that parent.
 */
using System;
using SF.Common.Logging;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Popups.Social.Contracts;
using BRITEVEX.SocialLogin.API.Controller;

namespace BRITEVEX.Mobile.SocialLogin.Vkontakte.Controller
{
	public class ConnectToVkontakteBinder : IConnectToLoginModeBinder
	{
		private readonly IControllerFactory _controllerFactory;
		private readonly IOverlayFactory _overlayFactory;

		/// <summary>
		/// Bind sets this just before subscribing the handler, so the handler always finds it set.
		/// </summary>
		private LoginParams _loginParams;

		public ConnectToVkontakteBinder(IControllerFactory controllerFactory, IOverlayFactory overlayFactory)
		{
			_controllerFactory = controllerFactory;
			_overlayFactory = overlayFactory;
		}

		public void Bind(LoginParams loginParams)
		{
			if (loginParams.ConnectToLoginModeAware is IConnectToVkontakteAware aware)
			{
				_loginParams = loginParams;
				aware.ConnectToVkontakte += LoginToVkontakte;
			}
		}

		private async void LoginToVkontakte()
		{
			var controller = _loginParams.Parent;
			var controllerLoginSource = _loginParams.LoginSource;

			var result = await controller.CreateAndAddController<VkontakteLoginController, SocialNetwork.Features.SocialNetworkUser>(
					_controllerFactory, _overlayFactory,
					lc => { lc.Source = controllerLoginSource; }, null, controller.ViewContext.CreateChild());
			// The parent is told only when the child controller completed with a non-null user, so
			// a cancelled or failed login leaves it untouched.
			if (result.IsCompleted && result.Result != null)
				controller.OnLoginCompleted();
		}
	}
}
