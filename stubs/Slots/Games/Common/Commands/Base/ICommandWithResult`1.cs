// Stand-in written from the program's callers: Slots.Games.Common.Commands.Base.ICommandWithResult is used here but not held by this program.

namespace Slots.Games.Common.Commands.Base
{
    public partial interface ICommandWithResult<T>
    {
    }
}
