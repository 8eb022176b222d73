/*
 * Starts the clans tournaments feature module. It declares the ClanTournaments feature in both
 * enum and string form, and builds the root controller bound to the given view context. The
 * orchestrator and thread environment are handed to the base class.
 */
using System.Collections.Generic;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.ClansTournaments.Root;
using BRITEVEX.Orchestrator;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using XLog;

namespace BRITEVEX.ClansTournaments.Registration
{
    public class ClansTournamentsModuleStarter : FeatureModuleStarterBase
    {
        public ClansTournamentsModuleStarter(IModulesOrchestrator modulesOrchestrator,
            Monosyne.Threading.IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
        {
        }

        /// <summary>
        /// The iterator yields a single feature, and each enumeration produces it anew.
        /// </summary>
        public override IEnumerable<GameFeature> Features
        {
            get
            {
                yield return GameFeature.ClanTournaments;
            }
        }

        public override IEnumerable<GameFeatureString> FeaturesString
        {
            get
            {
                yield return GameFeatureString.ClanTournaments;
            }
        }

        protected override string FeatureName => "ClansTournaments";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory,
            IViewContext viewContext)
        {
            // WithContext attaches the view context before Build produces the root controller.
            return controllerFactory.CreateEx<ClansTournamentsRootController>().WithContext(viewContext).Build();
        }
    }
}
