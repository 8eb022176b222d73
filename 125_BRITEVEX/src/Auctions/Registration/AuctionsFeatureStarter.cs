/*
 * Starts the auctions feature through the shared restartable-module base class, with
 * AuctionsBootstrapper supplying registrations and AuctionsRootController as the root type.
 */
using System.Collections.Generic;
using Autofac;
using Monosyne.Threading;
using BRITEVEX.Auctions.Controller;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Auctions.Registration
{
	public class AuctionsFeatureStarter : RestartableFeatureModuleStarterBase<AuctionsBootstrapper, AuctionsRootController>
    {
	    public AuctionsFeatureStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment, ILifetimeScope parentScope) : base(modulesOrchestrator, threadEnvironment, parentScope)
	    {
	    }

	    /// <summary>
	    /// The feature is tied to the Auctions feature string, and FeatureName gives the base class
	    /// the name AuctionsModule.
	    /// </summary>
	    public override IEnumerable<GameFeatureString> FeaturesString => new[] {GameFeatureString.Auctions};

	    protected override string FeatureName => "AuctionsModule";
    }
}
