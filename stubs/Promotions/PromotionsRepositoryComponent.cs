// Stand-in written from the program's callers: Promotions.PromotionsRepositoryComponent is used here but not held by this program.

namespace Promotions
{
    public partial class PromotionsRepositoryComponent
    {
    }
}
