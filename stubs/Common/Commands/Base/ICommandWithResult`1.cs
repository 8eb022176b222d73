// Stand-in written from the program's callers: Common.Commands.Base.ICommandWithResult is used here but not held by this program.

namespace Common.Commands.Base
{
    public partial interface ICommandWithResult<T>
    {
    }
}
