// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Infra.PromotionsInitializeComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Infra
{
    public partial class PromotionsInitializeComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
