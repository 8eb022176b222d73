// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game466.Slot.AnimationComponents.OpenSesameEndFreeSpinsPopupComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game466.Slot.AnimationComponents
{
    public partial class OpenSesameEndFreeSpinsPopupComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
