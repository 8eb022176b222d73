// Stand-in written from the program's callers: Core.IContentViewWithResult is used here but not held by this program.

namespace Core
{
    public partial interface IContentViewWithResult<T>
    {
    }
}
