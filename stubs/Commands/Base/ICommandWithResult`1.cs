// Stand-in written from the program's callers: Commands.Base.ICommandWithResult is used here but not held by this program.

namespace Commands.Base
{
    public partial interface ICommandWithResult<T>
    {
    }
}
