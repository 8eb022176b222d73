/*
 * Starts and restarts the SlotoBucks feature through a generic base that takes
 * SlotoBucksBootstrapper and SlotoBucksRootController as type arguments; this class only forwards
 * its three dependencies and supplies the one game feature flag and the feature name it reports.
 */
using System.Collections.Generic;
using Autofac;
using Monosyne.Threading;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoBucks.Controller;

namespace BRITEVEX.SlotoBucks.Registration
{
    public class SlotoBucksModuleStarter : RestartableFeatureModuleStarterBase<SlotoBucksBootstrapper,
        SlotoBucksRootController>
    {
        
        public SlotoBucksModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment,
            ILifetimeScope parentScope)
            : base(modulesOrchestrator, threadEnvironment, parentScope)
        {
        }

        public override IEnumerable<GameFeatureString> FeaturesString => new[] {GameFeatureString.SlotoBucks};

        protected override string FeatureName => "SlotoBucksModule";
    }
}
