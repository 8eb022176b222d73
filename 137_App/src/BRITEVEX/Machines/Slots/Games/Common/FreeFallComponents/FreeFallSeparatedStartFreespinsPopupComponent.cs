// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents.FreeFallSeparatedStartFreespinsPopupComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents
{
    public partial class FreeFallSeparatedStartFreespinsPopupComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
