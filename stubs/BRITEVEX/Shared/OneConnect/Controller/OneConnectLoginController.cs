// Stand-in for the framework's shared OneConnect login controller (BRITEVEX.Shared.OneConnect.Controller
// .OneConnectLoginController), as the login screens run it: it runs the platform's OneConnect login controller
// (BRITEVEX.Mobile.SocialLogin.OneConnect.Controller.OneConnectLoginController) as its child and completes with the
// user it gives, or with null when that login is cut short.
using System;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Social.OneConnect.Model;
using SF.Common.Controllers.Infra;
using SF.Common.View;

namespace BRITEVEX.Shared.OneConnect.Controller
{
    public class OneConnectLoginController : ControllerWithResultBase<OneConnectUserInfo>
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;

        public OneConnectLoginController(IControllerFactory controllerFactory, IOverlayFactory overlayFactory)
        {
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
        }

        protected override async void OnStart()
        {
            try
            {
                var result = await this.CreateAndAddController<BRITEVEX.Mobile.SocialLogin.OneConnect.Controller.OneConnectLoginController, OneConnectUserInfo>(
                    _controllerFactory, _overlayFactory);
                Complete(result.IsCompleted ? result.Result : null);
            }
            catch (Exception e)
            {
                Fail(e);
            }
        }
    }

    public class OneConnectLoginControllerModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<OneConnectLoginController>().AsSelf().ExternallyOwned();
        }
    }
}
