// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game435.FlippinNaughtyRegularSpinAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game435
{
    public partial class FlippinNaughtyRegularSpinAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
