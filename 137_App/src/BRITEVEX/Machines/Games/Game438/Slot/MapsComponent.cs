// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game438.Slot.MapsComponent is used here but not held by this program.
// The machine's settings below, which nothing of the plain component reads, are stored only.

namespace BRITEVEX.Machines.Games.Game438.Slot
{
    public partial class MapsComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public bool IsMapWithTips { get; set; }
        public string[] IdsOfExcludedTouchObjects { get; set; }
    }
}
