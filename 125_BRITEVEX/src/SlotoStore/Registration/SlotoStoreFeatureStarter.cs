/*
 * Sets up the store as a restartable feature module, with SlotoStoreFeatureBootstrapper doing the
 * registration and SlotoStoreRootController as the root controller, named by the SlotoStore tag.
 */
using System.Collections.Generic;
using Autofac;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoStore.Controller;

namespace BRITEVEX.SlotoStore.Registration
{
    using Monosyne.Threading;

    public class SlotoStoreFeatureStarter : RestartableFeatureModuleStarterBase<SlotoStoreFeatureBootstrapper,SlotoStoreRootController>
    {
        private const string FeatureTag = "SlotoStore";

        public SlotoStoreFeatureStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment,
            ILifetimeScope parentScope) : base(modulesOrchestrator, threadEnvironment,parentScope)
        {
        }

        /// <summary>
        /// A new single-element array is built on each access, listing only
        /// GameFeatureString.SlotoStore.
        /// </summary>
        public override IEnumerable<GameFeatureString> FeaturesString => new[]
        {
            GameFeatureString.SlotoStore
        };

        protected override string FeatureName => FeatureTag;
    }
}
