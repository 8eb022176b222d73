// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer.ExternalBonusFeatureManagers, the feature
// manager of a machine's bonus games started outside the slot: each bonus game a spin response or message triggers (its bonus
// game id) waits in the queue.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer
{
    public class ExternalBonusFeatureManagers : FeatureManagerBase
    {
        protected override IEnumerable<NreFeaturesTrigger> FeaturesFrom(IEnumerable<NreFeaturesTrigger> messages) =>
            messages.Where(trigger => trigger.WinType == FeaturesType.BonusGame || trigger.WinType == FeaturesType.ExternalBonusGame);
    }
}
