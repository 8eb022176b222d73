/*
 * Three promo win tiers, numbered 0 to 2 in declaration order.
 */
namespace BRITEVEX.Machines.Slots.Components.Promotions.BetSelector
{
    public enum BetSelectorPromoWinType
    {
        PromoBronze,
        PromoSilver,
        PromoGold
    }
}
