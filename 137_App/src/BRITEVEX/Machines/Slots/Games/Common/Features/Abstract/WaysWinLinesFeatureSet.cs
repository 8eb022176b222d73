// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.WaysWinLinesFeatureSet is used here but not held by this program.
// A ways machine's win lines (375, 400): the standard win-lines feature, whose action source a machine may give its own
// (400 passes its icons with special win sounds).
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public partial class WaysWinLinesFeatureSet : DefaultWinLinesFeatureSet
    {
    }
}
