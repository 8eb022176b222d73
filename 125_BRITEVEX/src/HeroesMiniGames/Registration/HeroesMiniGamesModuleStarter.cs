/*
 * Starts the heroes mini-games feature through the shared starter base. The base is given the
 * orchestrator and the thread environment. This class supplies the root controller and the feature
 * flag the module is keyed on. The feature is identified only by a string feature, and the enum
 * feature list is empty.
 */
using System.Collections.Generic;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.HeroesMiniGames.Controller;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using Core.Utils;
using Monosyne.Threading;

namespace BRITEVEX.HeroesMiniGames.Registration
{
    public class HeroesMiniGamesModuleStarter : FeatureModuleStarterBase
    {
        public HeroesMiniGamesModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // The root controller is created through the factory and bound to the supplied view
            // context before Build.
            return controllerFactory.CreateEx<HeroesMiniGamesRootController>().WithContext(viewContext).Build();
        }

        protected override string FeatureName { get { return GameFeatureString.HeroesMiniGamesFeatureAvailable.Id; } }

        public override IEnumerable<GameFeature> Features { get { return Array<GameFeature>.Empty; } }

        public override IEnumerable<GameFeatureString> FeaturesString
        {
            get { return new[] { GameFeatureString.HeroesMiniGamesFeatureAvailable }; }
        }
    }
}
