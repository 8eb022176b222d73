using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.FeatureOffer.Controller;
using BRITEVEX.Orchestrator.Registration;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.FeatureOffer.Registration
{
    /// <summary>
    /// Starts the feature offer controller in each signed-in session, where it shows the offers the feature offer service
    /// is triggered with, one at a time per display type.
    /// </summary>
    public class FeatureOfferModuleStarter : FeatureModuleStarterBase
    {
        public FeatureOfferModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        protected override string FeatureName => "FeatureOffer";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<FeatureOfferController>().WithContext(viewContext).Build();
        }
    }
}
