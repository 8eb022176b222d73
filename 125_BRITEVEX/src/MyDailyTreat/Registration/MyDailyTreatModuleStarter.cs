/*
 * Hooks the feature into the modules orchestrator through FeatureModuleStarterBase: it names the
 * feature "MyDailyTreat", ties it to the MyDailyTreat game feature string, and builds its root
 * controller when the base asks for it.
 */
using System.Collections.Generic;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.MyDailyTreat.Controller;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.MyDailyTreat.Registration
{
    public class MyDailyTreatModuleStarter : FeatureModuleStarterBase
    {
        public MyDailyTreatModuleStarter(IModulesOrchestrator modulesOrchestrator, Monosyne.Threading.IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
        {
        }

        public override IEnumerable<GameFeatureString> FeaturesString
        {
            get
            {
                yield return GameFeatureString.MyDailyTreat;
            }
        }

        protected override string FeatureName => "MyDailyTreat";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // The root controller comes from the factory through CreateEx and Build; the view
            // context argument is not used here.
            return controllerFactory.CreateEx<MyDailyTreatRootController>().Build();
        }
    }
}
