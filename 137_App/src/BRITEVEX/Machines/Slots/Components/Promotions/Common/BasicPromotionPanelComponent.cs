// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Promotions.Common.BasicPromotionPanelComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Promotions.Common
{
    public partial class BasicPromotionPanelComponent<T>
    {
    }
}
