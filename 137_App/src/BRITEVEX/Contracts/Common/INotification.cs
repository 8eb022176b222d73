// Stand-in written from the program's callers: BRITEVEX.Contracts.Common.INotification is used here but not held by this program.

namespace BRITEVEX.Contracts.Common
{
    public partial interface INotification
    {
    }
}
