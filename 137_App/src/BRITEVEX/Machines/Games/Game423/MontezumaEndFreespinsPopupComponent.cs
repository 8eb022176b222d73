// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game423.MontezumaEndFreespinsPopupComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game423
{
    public partial class MontezumaEndFreespinsPopupComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
