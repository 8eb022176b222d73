// Stand-in written from the program's callers: Components.Promotions.PromotionsRepositoryComponent is used here but not held by this program.

namespace Components.Promotions
{
    public partial class PromotionsRepositoryComponent
    {
    }
}
