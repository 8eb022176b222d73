// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.KingsValorJackpotIndicationComponent is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class KingsValorJackpotIndicationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
