/*
 * Plugs the LevelRushRally bootstrapper and feature controller into the restartable feature
 * starter, naming the feature and tying it to exactly one game feature string, LevelRushRally.
 */
using System.Collections.Generic;
using Autofac;
using Monosyne.Threading;
using BRITEVEX.LevelRushRally.Arena.Bootstrap;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.LevelRushRally.Bootstrap
{
    public class LevelRushRallyFeatureStarter : RestartableFeatureModuleStarterBase<LevelRushRallyBootstrapper, LevelRushRallyFeatureController>
    {
        public LevelRushRallyFeatureStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment, ILifetimeScope parentScope) : base(modulesOrchestrator, threadEnvironment, parentScope)
        {
        }

        /// <summary>
        /// A new array is created on each read of the property.
        /// </summary>
        public override IEnumerable<GameFeatureString> FeaturesString => new[]
        {
            GameFeatureString.LevelRushRally
        };

        protected override string FeatureName => "LevelRushRally";
    }
}
