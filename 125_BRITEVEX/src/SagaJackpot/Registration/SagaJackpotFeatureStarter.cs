/*
 * Starter that ties the feature to the module orchestrator. The generic base takes the
 * bootstrapper and root controller types. This class supplies the feature name and the single game
 * feature string it answers to.
 */
using Autofac;
using Monosyne.Threading;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SagaJackpot.Controller;

namespace BRITEVEX.SagaJackpot.Registration
{
    public class SagaJackpotFeatureStarter : RestartableFeatureModuleStarterBase<SagaJackpotBootstrapper, SagaJackpotRootController>
    {
        public SagaJackpotFeatureStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment, ILifetimeScope parentScope) : base(modulesOrchestrator, threadEnvironment, parentScope)
        {
        }

        /// <summary>
        /// Uses the module class name as the feature name.
        /// </summary>
        protected override string FeatureName => nameof(SagaJackpotModule);

        /// <summary>
        /// Builds a new array on each get, holding only GameFeatureString.SagaJackpot.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<GameFeatureString> FeaturesString { get { return new GameFeatureString[] { GameFeatureString.SagaJackpot }; } }
    }
}
