/*
 * Adds a gem balance indicator under an existing controller. Execute builds a
 * SecondCurrencyBalanceController bound to the given placeholder node through the controller
 * factory, gives it the host controller's view context and registers it as the host's child.
 */
using Monosyne.Scene.V3;

using SF.Common.Controllers.Infra;
using SF.Common.Rt;
using SF.Common.Rt.BundleProtector;

using SlotoCommons.Overlay.Helpers;

using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.Controller;

namespace BRITEVEX.SecondCurrency.Command
{
    public class AddSecondCurrencyButtonCommand : IAddSecondCurrencyButtonCommand
    {
        private readonly IControllerFactory _controllerFactory;

        public AddSecondCurrencyButtonCommand(IControllerFactory controllerFactory)
        {
            _controllerFactory = controllerFactory;
        }

        public void Execute(IControllerBase controller, ContainerNode buttonPlaceholder)
        {
            SecondCurrencyBalanceController balanceController = _controllerFactory.CreateEx<SecondCurrencyBalanceController, ContainerNode>(buttonPlaceholder).Build();
            // The host's view context is copied before the child is attached, so the child is
            // never attached without one.
            balanceController.SetViewContext(controller.ViewContext);
            controller.AddController(balanceController);
        }
    }
}
