// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game442.Slot.WildReel.JackpotDestinyWildReelFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game442.Slot.WildReel
{
    public partial class JackpotDestinyWildReelFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
    }
}
