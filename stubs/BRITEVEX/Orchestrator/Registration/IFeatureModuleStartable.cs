// Stand-in for the framework's feature module contract (BRITEVEX.Orchestrator.Registration.IFeatureModuleStartable):
// a module that the orchestrator starts once the player has every segment and feature key it lists (also when it is
// registered as a plain module).
using System.Collections.Generic;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Orchestrator.Registration
{
    public interface IFeatureModuleStartable : IModuleStartable
    {
        IEnumerable<GameFeature> Features { get; }

        IEnumerable<GameFeatureString> FeaturesString { get; }
    }
}
