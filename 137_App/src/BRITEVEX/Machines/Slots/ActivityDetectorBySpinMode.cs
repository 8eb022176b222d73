// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.ActivityDetectorBySpinMode is used here but not held by this program.

namespace BRITEVEX.Machines.Slots
{
    public partial class ActivityDetectorBySpinMode
    {
        public ActivityDetectorBySpinMode() { }
        public ActivityDetectorBySpinMode(int[] arg0, dynamic fsGameFields) { }
    }
}
