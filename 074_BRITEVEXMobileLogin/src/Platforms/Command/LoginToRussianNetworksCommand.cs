/*
 * Handles a social login request by finding the orchestrator module tagged with the request's root
 * name and attaching a new connect controller to it, carrying the request's source. If no module
 * has that tag, it logs an error and stops there. Both paths return an already completed task, so
 * the connect flow runs inside the attached controller and not in this call.
 */
using System.Threading.Tasks;
using Autofac;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Mobile.Login.Platforms.Controller;
using BRITEVEX.SocialLogin.API.Command;
using BRITEVEX.Orchestrator.Registration;
using XLog;

namespace BRITEVEX.Mobile.Login.Platforms.Command
{
    public class LoginToRussianNetworksCommand: ISocialLoginCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("LoginToRussianNetworksCommand");

        private readonly ModulesOrchestrator _orchestrator;
        private readonly IControllerFactory _controllerFactory;


        public LoginToRussianNetworksCommand(ModulesOrchestrator orchestrator, IControllerFactory controllerFactory)
        {
            _orchestrator = orchestrator;
            _controllerFactory = controllerFactory;
        }

        public Task Execute(SocialLoginParams @param)
        {
            var root = _orchestrator.GetByTag(param.RootName);
            if (root == null)
            {
                Log.Error("Root " + param.RootName + " for social login didn't find. Source: " + param.Source);
                return Task.CompletedTask;
            }

            // The controller gets a child of the root's view context, so its views sit beneath the
            // root's, and LoginSource is set before Build.
            var controller = _controllerFactory.CreateEx<ConnectToRussianSocialNetworkController>().Set(c => {c.LoginSource = @param.Source; }).WithContext(root.ViewContext.CreateChild()).Build();

            root.AddController(controller);
            return Task.CompletedTask;
        }

    }
}
