/*
 * Holds the icon name the component passes to the promo injector.
 */
namespace BRITEVEX.Machines.Slots.Components.Promotions.LucyOnReels
{
    internal class LucyOnReelsPromotionConstants
    {
        public const string LucyOnReelsPromotionIconName = "Scatter Pays Lucy Promotion";
    }
}
