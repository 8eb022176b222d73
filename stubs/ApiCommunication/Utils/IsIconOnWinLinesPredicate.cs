// Stand-in written from the program's callers: ApiCommunication.Utils.IsIconOnWinLinesPredicate is used here but not held by this program.

namespace ApiCommunication.Utils
{
    public partial class IsIconOnWinLinesPredicate
    {
    }
}
