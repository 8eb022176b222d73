// Stand-in written from the program's callers: Actions.PromotionsRepositoryComponent is used here but not held by this program.

namespace Actions
{
    public partial class PromotionsRepositoryComponent
    {
    }
}
