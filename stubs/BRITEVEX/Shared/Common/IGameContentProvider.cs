// Stand-in written from the program's callers: BRITEVEX.Shared.Common.IGameContentProvider is used here but not held by this program.

namespace BRITEVEX.Shared.Common
{
    public partial interface IGameContentProvider
    {
    }
}
