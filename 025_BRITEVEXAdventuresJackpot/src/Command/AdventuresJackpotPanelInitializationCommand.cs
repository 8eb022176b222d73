/*
 * Builds the jackpot panel controller and attaches it to a parent controller, returning it as a
 * switchable panel. It returns null when the feature is disabled, so callers must check for null.
 */
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using BRITEVEX.AdventuresJackpot.API;
using BRITEVEX.AdventuresJackpot.API.Command;
using BRITEVEX.AdventuresJackpot.API.JackpotPanel;
using BRITEVEX.AdventuresJackpot.Controller;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.AdventuresJackpot.Command
{
    public class AdventuresJackpotPanelInitializationCommand : IAdventuresJackpotPanelInitializationCommand
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly AdventuresJackpotConfiguration _configuration;

        public AdventuresJackpotPanelInitializationCommand(
        AdventuresJackpotConfiguration configuration, [NotNull] IControllerFactory controllerFactory)
        {
            _configuration = configuration;
            _controllerFactory = controllerFactory;
        }

        public ISwitchableJackpotPanel TryExecute([NotNull] IControllerBase controller, 
            [NotNull] ContainerNode container, bool isMinimizable)
        {
            if (!_configuration.IsFeatureEnabled)
            {
                return null;
            }

            // The new controller gets the parent's view context, the minimizable flag and the
            // container as its canvas before AddController attaches it to the parent.
            var panelController = _controllerFactory.CreateEx<AdventuresJackpotPanelController>().Build();
            panelController.SetViewContext(controller.ViewContext);
            panelController.WithData(isMinimizable);
            panelController.SetCanvas(container);
            controller.AddController(panelController);
            return panelController;
        }
    }
}
