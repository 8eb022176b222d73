/*
 * Exposes a result; the out on T lets an ICommandResult<string> be used as an
 * ICommandResult<object>.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Base
{
    public interface ICommandResult<out T>
    {
        T Result { get; }
    }
}
