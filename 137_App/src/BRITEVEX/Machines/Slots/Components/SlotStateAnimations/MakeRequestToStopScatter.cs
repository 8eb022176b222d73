// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.SlotStateAnimations.MakeRequestToStopScatter is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.SlotStateAnimations
{
    public partial class MakeRequestToStopScatter
    {
    }
}
