// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Promotions.Repositories.PromotionsRepositoryComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Promotions.Repositories
{
    public partial class PromotionsRepositoryComponent
    {
    }
}
