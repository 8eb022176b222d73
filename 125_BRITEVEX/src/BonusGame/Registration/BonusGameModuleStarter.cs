/*
 * Builds the bonus game's controller tree for the module orchestrator. The root, MFE and popup
 * controllers are built with the shared view context and the analytics controller without one. The
 * last three are then added as children of the root, which is returned. The module declares no
 * game features and is named by the FeatureName string.
 */
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using EventBus;
using Monosyne;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.Analytics;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.BonusGame.Controller.Popups;
using BRITEVEX.BonusGame.UI;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.BonusGame.Registration
{
    public class BonusGameModuleStarter : FeatureModuleStarterBase
    {
        public BonusGameModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
        {
        }

        public override IEnumerable<GameFeature> Features => Core.Utils.Array<GameFeature>.Empty;
	    protected override string FeatureName => "BonusGameModule";

	    protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            var rootController = controllerFactory.CreateEx<BonusGameRootController>().WithContext(viewContext).Build();
            var mfeController = controllerFactory.CreateEx<BonusGameMfeController>().WithContext(viewContext).Build();
            var popupController = controllerFactory.CreateEx<BonusGamePopupController>().WithContext(viewContext).Build();
            // Built without a view context, since it only reacts to event-bus messages and logs
            // analytics.
            var analyticsController = controllerFactory.CreateEx<BonusGameAnalyticsController>().Build();

            rootController.AddController(mfeController);
            rootController.AddController(popupController);
            rootController.AddController(analyticsController);

            return rootController;
        }
    }
}
