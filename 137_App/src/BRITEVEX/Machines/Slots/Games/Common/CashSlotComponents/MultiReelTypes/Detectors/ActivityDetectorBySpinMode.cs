// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.Detectors.ActivityDetectorBySpinMode is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.Detectors
{
    public partial class ActivityDetectorBySpinMode
    {
        public ActivityDetectorBySpinMode() { }
        public ActivityDetectorBySpinMode(dynamic regularGameFieldIds, dynamic freeSpinGameFieldIds) { }
    }
}
