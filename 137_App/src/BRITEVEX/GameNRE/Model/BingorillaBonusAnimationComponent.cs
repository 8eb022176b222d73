// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.BingorillaBonusAnimationComponent is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class BingorillaBonusAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
