/*
 * Promo repository whose only setting is the fixed paytable icon name it passes to the shared
 * base.
 */
namespace BRITEVEX.Machines.Slots.Components.Promotions.SakuraLegendsPromo
{
    public class SakuraLegendsPromoRepository : Common.PaytableIconPromoRepositoryBase
    {
        public SakuraLegendsPromoRepository() : base("empty promo icon")
        {
        }
    }
}
