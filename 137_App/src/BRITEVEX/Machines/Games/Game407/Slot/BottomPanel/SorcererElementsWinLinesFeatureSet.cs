// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game407.Slot.BottomPanel.SorcererElementsWinLinesFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game407.Slot.BottomPanel
{
    public partial class SorcererElementsWinLinesFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
    }
}
