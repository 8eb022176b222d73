// Stand-in written from the program's callers: ContentSystem.PromotionsRepositoryComponent is used here but not held by this program.

namespace ContentSystem
{
    public partial class PromotionsRepositoryComponent
    {
    }
}
