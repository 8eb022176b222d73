/*
 * Internal promo repository whose only setting is the fixed paytable icon name it passes to the
 * shared base.
 */
namespace BRITEVEX.Machines.Slots.Components.Promotions.SorcererElementsPromo
{
    internal class SorcererElementsPromoRepository : Common.PaytableIconPromoRepositoryBase
    {
        public SorcererElementsPromoRepository() : base("empty promo icon")
        {
        }
    }
}
