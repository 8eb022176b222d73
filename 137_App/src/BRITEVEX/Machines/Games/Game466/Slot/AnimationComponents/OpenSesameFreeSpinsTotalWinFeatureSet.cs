// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game466.Slot.AnimationComponents.OpenSesameFreeSpinsTotalWinFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game466.Slot.AnimationComponents
{
    public partial class OpenSesameFreeSpinsTotalWinFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
    }
}
