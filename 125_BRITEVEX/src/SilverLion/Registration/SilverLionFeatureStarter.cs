/*
 * Starts this module for the SilverLionV2 feature. It passes the bootstrapper type, the root
 * controller type, the orchestrator, the thread environment and the parent scope to the generic
 * base class.
 */
using System.Collections.Generic;
using Autofac;
using Monosyne.Threading;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SilverLion.Controller;

namespace BRITEVEX.SilverLion.Registration
{
    public class SilverLionFeatureStarter : RestartableFeatureModuleStarterBase<SilverLionBootstrapper, SilverLionTapGameRootController>
    {
        public SilverLionFeatureStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment, ILifetimeScope parentScope) : base(modulesOrchestrator, threadEnvironment, parentScope)
        {
        }

        /// <summary>
        /// Builds a new one-element array on every read.
        /// </summary>
        public override IEnumerable<GameFeatureString> FeaturesString => new[]
        {
            GameFeatureString.SilverLionV2
        };
        
        protected override string FeatureName => "SilverLionModule";
    }
}
