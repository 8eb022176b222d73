/*
 * Opens the Inner Circle benefits controller as a child of a given parent and waits for it to
 * finish. Execute creates a child view context and builds the controller on it. It then attaches
 * the controller to the parent, awaits its Result, detaches it and disposes the child context. The
 * returned task therefore completes only after the benefits screen has produced its result.
 */
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.PlayerProfile.InnerCircleBenefits.Controller;
using System.Threading.Tasks;

namespace BRITEVEX.PlayerProfile.InnerCircleBenefits.Command
{
    public class OpenPlayerProfileInnerCircleBenefitsCommand : IOpenPlayerProfileInnerCircleBenefitsCommand
    {
        private readonly ControllerFactory _controllerFactory;

        public OpenPlayerProfileInnerCircleBenefitsCommand(ControllerFactory controllerFactory)
        {
            _controllerFactory = controllerFactory;
        }

        public async Task Execute(IControllerBase parentController)
        {
            var childViewContext = parentController.ViewContext.CreateChild();
            var controller = _controllerFactory
                .CreateEx<PlayerProfileInnerCircleBenefitsController>()
                .WithContext(childViewContext)
                .Build();

            parentController.AddController(controller);
            await controller.Result;
            parentController.RemoveController(controller);
            childViewContext.DisposeIfNotNull();
        }
    }
}
