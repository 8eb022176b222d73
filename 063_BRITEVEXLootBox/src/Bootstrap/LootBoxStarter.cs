/*
 * Starts the loot box feature module under the modules orchestrator, named "LootBox" and declaring
 * no feature strings. Its root controller is LootBoxRootController, built with the supplied view
 * context.
 */
using System.Collections.Generic;
using Core.Utils;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.LootBox.Bootstrap
{
    public class LootBoxStarter : FeatureModuleStarterBase
    {
        public LootBoxStarter(ModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
        {
        }

        public override IEnumerable<GameFeatureString> FeaturesString { get; } = Array<GameFeatureString>.Empty;
        protected override string FeatureName { get; } = "LootBox";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // The controller comes from the factory, so the container supplies its event bus and
            // service dependencies.
            return controllerFactory
                .CreateEx<LootBoxRootController>()
                .WithContext(viewContext)
                .Build();
        }
    }
}
