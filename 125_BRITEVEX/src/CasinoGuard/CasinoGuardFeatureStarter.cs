/*
 * Ties the casino guard feature into the restartable module starter base, which is typed on the
 * feature's bootstrapper and root controller. This class adds only the feature's identity and
 * passes the orchestrator, thread environment and parent scope to the base unchanged.
 */
using System.Collections.Generic;
using Autofac;
using Monosyne.Threading;
using BRITEVEX.CasinoGuard.Controller;
using BRITEVEX.CasinoGuard.Registration;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.CasinoGuard
{
    public class CasinoGuardFeatureStarter : RestartableFeatureModuleStarterBase<CasinoGuardFeatureBootstrapper, CasinoGuardRootController>
    {
        public const string FeatureTag = "CasinoGuard";
        public override IEnumerable<GameFeatureString> FeaturesString => new[] { GameFeatureString.CasinoGuard };
        /// <summary>
        /// FeatureName returns the public tag, so the two values cannot differ.
        /// </summary>
        protected override string FeatureName => FeatureTag;

        public CasinoGuardFeatureStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment, ILifetimeScope parentScope) : base(modulesOrchestrator, threadEnvironment, parentScope)
        {
        }
    }
}
