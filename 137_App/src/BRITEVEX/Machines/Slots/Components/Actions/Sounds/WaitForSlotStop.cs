// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Sounds.WaitForSlotStop is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Actions.Sounds
{
    public partial class WaitForSlotStop
    {
        public WaitForSlotStop() { }
        public WaitForSlotStop(global::ReelsEngine.ReelEngine engine) { }
    }
}
