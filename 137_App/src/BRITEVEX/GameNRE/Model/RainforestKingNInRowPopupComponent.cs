// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.RainforestKingNInRowPopupComponent is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class RainforestKingNInRowPopupComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public virtual dynamic CheckNInRowAction() => default;
    }
}
