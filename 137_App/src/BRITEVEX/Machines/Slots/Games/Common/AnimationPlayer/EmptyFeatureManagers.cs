// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer.EmptyFeatureManagers, the feature manager
// of a kind a machine does not have (so lookups of its key find a manager): no spin response or message brings it a feature.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer
{
    public class EmptyFeatureManagers : FeatureManagerBase
    {
        protected override IEnumerable<NreFeaturesTrigger> FeaturesFrom(IEnumerable<NreFeaturesTrigger> messages) =>
            Enumerable.Empty<NreFeaturesTrigger>();
    }
}
