// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Composite.PostponedCompositePanelessEventHandlerComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Composite
{
    public partial class PostponedCompositePanelessEventHandlerComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
