// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Promotions.OrientalSecretsPromo.OrientalSecretsPromoRepository is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Promotions.OrientalSecretsPromo
{
    public partial class OrientalSecretsPromoRepository
    {
    }
}
