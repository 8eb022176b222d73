// Stand-in: machine 002's own progressive promotion panel component is not in the tree; a plain component that adds nothing.
namespace BRITEVEX.Machines.Slots.Components.Promotions.Progressive
{
    public class ProgressivePromotionPanelComponent : SlotComponentBase
    {
    }
}
