/*
 * Starts the mega bonus feature module through the shared starter base. It declares HeroGame as
 * its only feature, gives the name it registers under, and builds MegaBonusRootController with the
 * view context passed in.
 */
using System.Collections.Generic;
using Autofac;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.MegaBonus.Controller;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.MegaBonus.Registration
{
    public class MegaBonusModuleStarter : FeatureModuleStarterBase
    {
        public MegaBonusModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
        {}

        public override IEnumerable<GameFeature> Features
        {
            get { return new[] {GameFeature.HeroGame}; }
        }

        protected override string FeatureName => "BRITEVEX.MegaBonus";

        /// <summary>
        /// The context goes in through WithContext because the container does not inject
        /// ViewContext into this controller.
        /// </summary>
        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<MegaBonusRootController>().WithContext(viewContext).Build();
        }
    }
}
