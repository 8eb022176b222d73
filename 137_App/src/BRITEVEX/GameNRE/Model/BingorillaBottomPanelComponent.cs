// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.BingorillaBottomPanelComponent is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class BingorillaBottomPanelComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
