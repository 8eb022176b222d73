// Stand-in written from the program's callers: BRITEVEX.Sharing.API.Command.ShareResult is used here but not held by this program.

namespace BRITEVEX.Sharing.API.Command
{
    public partial class ShareResult
    {
    }
}
