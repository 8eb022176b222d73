// Written from the program's callers: BRITEVEX.Machines.Slots.Components.Promotions.NashvilleNightsPromo.NashvilleNightsPromoRepository
// is named by the machines' feature table (its promotions pay table) but not held by this program. The plain pay-table
// promo: the table shows nothing of its own, so it keys on the promo icon name the pay-table promos beside it use
// (SakuraLegends, SorcererElements).
namespace BRITEVEX.Machines.Slots.Components.Promotions.NashvilleNightsPromo
{
    public class NashvilleNightsPromoRepository : Common.PaytableIconPromoRepositoryBase
    {
        public NashvilleNightsPromoRepository() : base("empty promo icon")
        {
        }
    }
}
