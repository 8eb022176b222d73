/*
 * Promo repository whose only setting is the fixed paytable icon name it passes to the shared
 * base.
 */
namespace BRITEVEX.Machines.Slots.Components.Promotions.SmokinRapidPromo
{
    public class SmokinRapidPromoRepository : Common.PaytableIconPromoRepositoryBase
    {
        public SmokinRapidPromoRepository() : base("gameMania promo")
        {
        }
    }
}
