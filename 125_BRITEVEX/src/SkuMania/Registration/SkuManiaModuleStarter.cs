/*
 * Ties the SkuMania feature to its bootstrapper and root controller through the restartable
 * starter base, which receives the orchestrator, thread environment and parent scope.
 */
namespace BRITEVEX.SkuMania.Registration
{
    using System.Collections.Generic;
    using Autofac;
    using Monosyne.Threading;
    using Orchestrator.Registration;
    using BRITEVEX.SkuMania.Controllers;
    using Segmentation.API;

    public class SkuManiaModuleStarter : RestartableFeatureModuleStarterBase<SkuManiaBootstrapper, SkuManiaRootController>
    {
        public SkuManiaModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment, ILifetimeScope parentScope) : base(modulesOrchestrator, threadEnvironment, parentScope)
        {
        }

        /// <summary>
        /// Lists only the SkuMania game feature, and returns a new array on each read.
        /// </summary>
        public override IEnumerable<GameFeatureString> FeaturesString => new[] { GameFeatureString.SkuMania };

        /// <summary>
        /// The name comes from SkuManiaModule, not from this starter class.
        /// </summary>
        protected override string FeatureName => nameof(SkuManiaModule);
    }
}
