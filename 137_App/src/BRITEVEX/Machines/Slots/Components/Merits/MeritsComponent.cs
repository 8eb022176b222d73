// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Merits.MeritsComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Merits
{
    public partial class MeritsComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public int MeritsResourceId { get; set; }
    }
}
