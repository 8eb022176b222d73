// Stand-in: machine 002's own progressive promotion set-up component is not in the tree; the plain promotions set-up step.
namespace BRITEVEX.Machines.Slots.Components.Promotions.Progressive
{
    public class ProgressivePromotionInitializeComponent : PromotionsInitializeComponent
    {
    }
}
