// Stand-in written from the program's callers: BRITEVEX.Shared.Dev.Infrastructure.Common.ISingleArgStatement is used here but not held by this program.

namespace BRITEVEX.Shared.Dev.Infrastructure.Common
{
    public partial interface ISingleArgStatement<T>
    {
    }
}
