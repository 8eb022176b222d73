/*
 * Ties DashesBootstrapper and DashesRootController to the restartable feature-starter base class,
 * and names the game feature and the module that the starter serves.
 */
using System.Collections;
using System.Collections.Generic;
using Autofac;
using Monosyne.Threading;
using Monosyne.Utils;
using BRITEVEX.Dashes.Controller;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Dashes.Registration
{
    public class DashesFeatureStarter : RestartableFeatureModuleStarterBase<DashesBootstrapper, DashesRootController>
    {
        public DashesFeatureStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment, ILifetimeScope parentScope) : base(modulesOrchestrator, threadEnvironment, parentScope)
        {
        }

        /// <summary>
        /// Returns a new array with a single Dashes entry on each read.
        /// </summary>
        public override IEnumerable<GameFeatureString> FeaturesString { get { return new[] { GameFeatureString.Dashes };} }
        protected override string FeatureName => "DashesModule";
    }
}
