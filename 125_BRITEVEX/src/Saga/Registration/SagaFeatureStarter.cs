/*
 * Starts the Saga feature through the restartable starter base, which is given SagaBootstrapper
 * and SagaRootController as type arguments; the constructor only forwards its dependencies.
 */
namespace BRITEVEX.Saga.Registration
{
    using System.Collections.Generic;
    using Autofac;
    using Controller;
    using Monosyne.Threading;
    using Orchestrator.Registration;
    using Segmentation.API;

    public class SagaFeatureStarter: RestartableFeatureModuleStarterBase<SagaBootstrapper, SagaRootController>
    {
        public SagaFeatureStarter (IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment, ILifetimeScope parentScope): base(modulesOrchestrator, threadEnvironment, parentScope)
        {
        }

        /// <summary>
        /// Each read builds a new one-element array holding only GameFeatureString.Saga.
        /// </summary>
        public override IEnumerable<GameFeatureString> FeaturesString { get { return new[] { GameFeatureString.Saga, }; } }
        protected override string FeatureName { get { return "SagaModule"; } }
    }
}
