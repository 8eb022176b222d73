// Stand-in written from the program's callers: ApiCommunication.Utils.IsIconOnCombinationWinLinesPredicate is used here but not held by this program.

namespace ApiCommunication.Utils
{
    public partial class IsIconOnCombinationWinLinesPredicate
    {
    }
}
