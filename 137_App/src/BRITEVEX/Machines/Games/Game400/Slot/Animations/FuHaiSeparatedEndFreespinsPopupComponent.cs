// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game400.Slot.Animations.FuHaiSeparatedEndFreespinsPopupComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game400.Slot.Animations
{
    public partial class FuHaiSeparatedEndFreespinsPopupComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
