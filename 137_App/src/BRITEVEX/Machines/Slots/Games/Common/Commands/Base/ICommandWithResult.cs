// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Base.ICommandWithResult is used here
// but not held by this program. A command that yields a result once executed (Execute, then Result); covariant, as
// IShowPopupInitializeCommandWithData<out T> needs.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Base
{
    public partial interface ICommandWithResult<out T> : ICommand, ICommandResult<T>
    {
    }
}
