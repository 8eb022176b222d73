/*
 * Promo repository identified by its stacked scatter paytable icon name, passed to the shared
 * base.
 */
namespace BRITEVEX.Machines.Slots.Components.Promotions.StackedScatter
{
    internal class StackedScatterPromoRepository : Common.PaytableIconPromoRepositoryBase
    {
        private const string StackedScatterPromoIconName = "Stacked Scatter Promo";

        public StackedScatterPromoRepository() : base(StackedScatterPromoIconName)
        {
        }
    }
}
