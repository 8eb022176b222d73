/*
 * Starts the PersonalJackpots feature module, declaring an empty game feature list and building a
 * PersonalJackpotsController bound to the supplied view context as its root controller.
 */
using System.Collections.Generic;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PersonalJackpots.Controller;
using BRITEVEX.Segmentation.API;
using SF.Common.UI;
using Monosyne.Threading;

namespace BRITEVEX.PersonalJackpots.Registration
{
    public class PersonalJackpotsModuleStarter: FeatureModuleStarterBase
    {
        public PersonalJackpotsModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
        {
        }

        public override IEnumerable<GameFeature> Features => Core.Utils.Array<GameFeature>.Empty;
        protected override string FeatureName => "PersonalJackpots";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // The context given here is the view context on which the controller shows its error
            // popups.
            return controllerFactory
                                .CreateEx<PersonalJackpotsController>()
                                .WithContext(viewContext)
                                .Build();
        }
    }
}
