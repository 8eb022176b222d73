// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.KingsValorScatterAnimationComponent is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class KingsValorScatterAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
