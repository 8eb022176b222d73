// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game408.Slot.MightySilverbackScatterIconsFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game408.Slot
{
    public partial class MightySilverbackScatterIconsFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
    }
}
