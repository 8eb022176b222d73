// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.PromotionsInitializeComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public partial class PromotionsInitializeComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
