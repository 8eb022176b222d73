// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.PromotionsInitializeComponent, the default slot
// components' promotion set-up step, which the promotions' own set-up components replace (the two stubgen copies, under
// Components.Infra and Games.Common, made one).

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class PromotionsInitializeComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
