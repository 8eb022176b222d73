// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Promotions.NashvilleNightsPromo.NashvilleNightsPromoRepository is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Promotions.NashvilleNightsPromo
{
    public partial class NashvilleNightsPromoRepository
    {
    }
}
