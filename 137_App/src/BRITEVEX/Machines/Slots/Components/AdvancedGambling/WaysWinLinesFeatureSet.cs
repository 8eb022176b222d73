// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.AdvancedGambling.WaysWinLinesFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.AdvancedGambling
{
    public partial class WaysWinLinesFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
    }
}
