/*
 * Starts the bonus autocollect feature under the name BonusAutocollect with no declared game
 * features, and builds its root controller through the controller factory, bound to the given view
 * context.
 */
using System.Collections.Generic;

using Monosyne.Threading;

using SF.Common.Controllers.Infra;
using SF.Common.UI;

using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.BonusAutocollect.Controller;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.BonusAutocollect.Registration
{
    public class BonusAutocollectModuleStarter : FeatureModuleStarterBase
    {
        public BonusAutocollectModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) 
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        /// <summary>
        /// An empty array, so no GameFeature values are declared for this module.
        /// </summary>
        public override IEnumerable<GameFeature> Features
        {
            get 
            { 
                return new GameFeature[0];
            }
        }

        /// <summary>
        /// Likewise empty for the string-keyed features.
        /// </summary>
        public override IEnumerable<GameFeatureString> FeaturesString
        {
            get
            {
                return new GameFeatureString[0];
            }
        }

        protected override string FeatureName => "BonusAutocollect";

        /// <summary>
        /// Each call builds a new root controller. Its initialize and dispose hooks start and stop
        /// the service's handling of bonus changes.
        /// </summary>
        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<BonusAutocollectRootController>()
                                    .WithContext(viewContext)
                                    .Build();
        }
    }
}
