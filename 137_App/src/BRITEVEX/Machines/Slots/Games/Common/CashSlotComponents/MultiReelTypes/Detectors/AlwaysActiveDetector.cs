// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.Detectors.AlwaysActiveDetector is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.Detectors
{
    public partial class AlwaysActiveDetector
    {
    }
}
