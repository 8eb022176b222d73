// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.ActivityDetectorByFreeSpinModeId is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors
{
    public partial class ActivityDetectorByFreeSpinModeId
    {
        public ActivityDetectorByFreeSpinModeId() { }
        public ActivityDetectorByFreeSpinModeId(global::System.Collections.Generic.IDictionary<int, int[]> freeSpinModeIdMapping) { }
        public ActivityDetectorByFreeSpinModeId(global::System.Collections.Generic.Dictionary<int, int[]> freeSpinGameFields, int regularGameFieldId) { }
        public virtual global::System.Func<dynamic, dynamic> FreeSpinModeConverter { get; set; }
    }
}
