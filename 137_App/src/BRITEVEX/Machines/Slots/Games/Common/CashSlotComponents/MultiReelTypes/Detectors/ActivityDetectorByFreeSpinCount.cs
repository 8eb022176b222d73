// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.Detectors.ActivityDetectorByFreeSpinCount is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.Detectors
{
    public partial class ActivityDetectorByFreeSpinCount
    {
        public ActivityDetectorByFreeSpinCount() { }
        public ActivityDetectorByFreeSpinCount(global::System.Collections.Generic.Dictionary<int, int[]> freeSpinGameFields, int regularGameFieldId, int defaultGameFieldId) { }
    }
}
