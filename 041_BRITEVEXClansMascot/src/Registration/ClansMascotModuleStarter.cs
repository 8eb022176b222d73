/*
 * Declares the mascot feature to the orchestrator by passing its dependencies to the restartable
 * starter base. That base is parameterised with the bootstrapper and root controller types. The
 * feature is identified by the ClanMascot feature enum and string values, each returned as a
 * one-element array, and by a fixed name.
 */
using System.Collections.Generic;
using Autofac;
using Monosyne.Threading;
using BRITEVEX.ClansMascot.Bootstrap;
using BRITEVEX.ClansMascot.Root;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.ClansMascot.Registration
{
    internal class ClansMascotModuleStarter : RestartableFeatureModuleStarterBase<ClansMascotBootstrapper, ClansMascotRootController>
    {
        public ClansMascotModuleStarter(IModulesOrchestrator modulesOrchestrator,
                                        IThreadEnvironment threadEnvironment, ILifetimeScope parentScope) : base(modulesOrchestrator,
                                                                                                                 threadEnvironment,
                                                                                                                 parentScope)
        {
        }

        public override IEnumerable<GameFeature> Features => new[] {GameFeature.ClanMascot};
        
        public override IEnumerable<GameFeatureString> FeaturesString => new[] {GameFeatureString.ClanMascot};


        protected override string FeatureName => "ClansMascot";
    }
}
