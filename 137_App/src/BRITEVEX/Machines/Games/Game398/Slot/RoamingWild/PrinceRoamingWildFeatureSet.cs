// Written from the program's callers: BRITEVEX.Machines.Games.Game398.Slot.RoamingWild.PrinceRoamingWildFeatureSet is used here but not held by this program.
// Machine 398's roaming wild feature (503's per engine on it): it keeps the wilds' multipliers and the moving icon's trigger id for the
// data builders its subclass makes, and is found by the roaming wild feature's id, which 398's animation components ask.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common;

namespace BRITEVEX.Machines.Games.Game398.Slot.RoamingWild
{
    public partial class PrinceRoamingWildFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        protected readonly Dictionary<int, int> WildMultipliersMap;
        protected readonly int MovingIconTriggerId;

        public PrinceRoamingWildFeatureSet(Dictionary<int, int> wildMultipliersMap, int movingIconTriggerId)
        {
            WildMultipliersMap = wildMultipliersMap;
            MovingIconTriggerId = movingIconTriggerId;
        }

        public override string Id => CommonConstants.RoamingWildFeatureSetId;
    }
}
