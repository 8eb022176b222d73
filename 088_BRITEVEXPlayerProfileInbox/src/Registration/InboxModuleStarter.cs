/*
 * Starts the Inbox feature module: it gives the orchestrator the feature it stands for and a
 * display name, and builds the InboxRootController at the root of the feature's controllers
 * through the controller factory.
 */
using System.Collections.Generic;
using Monosyne.Threading;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PlayerProfile.Inbox.Controller;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.PlayerProfile.Inbox.Registration
{
    public class InboxModuleStarter : FeatureModuleStarterBase
    {
        public InboxModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) :
            base(modulesOrchestrator, threadEnvironment) {}

        /// <summary>
        /// A new one-element array is returned on each read, holding only GameFeatureString.Inbox.
        /// </summary>
        public override IEnumerable<GameFeatureString> FeaturesString => new[] { GameFeatureString.Inbox };
        protected override string FeatureName => "Inbox";

        /// <summary>
        /// viewContext is not used here; the root controller is built from the factory alone.
        /// </summary>
        protected override SF.Common.Controllers.Infra.ControllerBase BuildRootController(IControllerFactory controllerFactory,
            SF.Common.UI.IViewContext viewContext)
        {
            return controllerFactory
                .CreateEx<InboxRootController>()
                .Build();
        }
    }
}
