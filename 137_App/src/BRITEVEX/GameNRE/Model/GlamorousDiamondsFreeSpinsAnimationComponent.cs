// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.GlamorousDiamondsFreeSpinsAnimationComponent is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class GlamorousDiamondsFreeSpinsAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
