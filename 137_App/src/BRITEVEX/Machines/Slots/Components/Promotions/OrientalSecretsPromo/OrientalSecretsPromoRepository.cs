// Written from the program's callers: BRITEVEX.Machines.Slots.Components.Promotions.OrientalSecretsPromo.OrientalSecretsPromoRepository is used here but not held by this program.
// The machine's promo repository for its promotions pay table: a pay-table icon promo as its siblings (Sakura Legends,
// Sorcerer Elements) are, on the icon they name ("empty promo icon"; this machine's own icon name is not in the tree).

namespace BRITEVEX.Machines.Slots.Components.Promotions.OrientalSecretsPromo
{
    public partial class OrientalSecretsPromoRepository : Common.PaytableIconPromoRepositoryBase
    {
        public OrientalSecretsPromoRepository() : base("empty promo icon")
        {
        }
    }
}
