/*
 * Starts the welcome-bonus feature under the name "WelcomeBonus" through the shared
 * feature-starter base and the modules orchestrator. When the root controller is built, a feature
 * flag decides which controller runs: the one that creates and collects the bonus, or the one that
 * only watches bonus changes. Each call builds exactly one of the two.
 */
using System.Collections.Generic;
using Core.Utils;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.WelcomeBonus.Controller;

namespace BRITEVEX.WelcomeBonus.Registration
{
    public class WelcomeBonusFeatureStarter : FeatureModuleStarterBase
    {
        private readonly IFeatureProvider _featureProvider;

        public WelcomeBonusFeatureStarter(IModulesOrchestrator modulesOrchestrator, 
                                          IThreadEnvironment threadEnvironment, 
                                          IFeatureProvider featureProvider) 
            : base(modulesOrchestrator, threadEnvironment)
        {
            _featureProvider = featureProvider;
        }

        /// <summary>
        /// No game features are listed, so Features is always an empty sequence.
        /// </summary>
        public override IEnumerable<GameFeature> Features => Array<GameFeature>.Empty;

        protected override string FeatureName => "WelcomeBonus";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // Both branches build through the controller factory with the same view context; only
            // the controller type differs.
            if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.CreateAndCollectWelcomeBonus))
            {
                return controllerFactory
                    .CreateEx<WelcomeBonusController>()
                    .WithContext(viewContext)
                    .Build();
            }
            else
            {
                return controllerFactory
                    .CreateEx<WelcomeBonusMonitorController>()
                    .WithContext(viewContext)
                    .Build();
            }
        }
    }
}
