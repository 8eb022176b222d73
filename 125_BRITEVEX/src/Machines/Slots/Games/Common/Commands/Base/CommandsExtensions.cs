/*
 * Runs a command that has a result and then returns its Result. Result is read only after Execute
 * has run.
 */
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Base
{
    public static class CommandsExtensions
    {
        public static T GetCommandResult<T>(this ICommandWithResult<T> command)
        {
            command.Execute();
            return command.Result;
        }
    }
}
