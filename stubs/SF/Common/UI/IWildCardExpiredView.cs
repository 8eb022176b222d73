// Stand-in written from the program's callers: SF.Common.UI.IWildCardExpiredView is used here but not held by this program.

namespace SF.Common.UI
{
    public partial interface IWildCardExpiredView
    {
    }
}
