// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates.BooleanOrComparisonCommand is used here but not held by this program.
// True when any of the commands gives true (they run in order, until one does).
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates
{
    public class BooleanOrComparisonCommand : ICommandWithResult<bool>
    {
        private readonly ICommandWithResult<bool>[] _commands;

        public BooleanOrComparisonCommand(params ICommandWithResult<bool>[] commands)
        {
            _commands = commands;
        }

        public bool Result { get; private set; }

        public void Execute()
        {
            Result = false;
            foreach (var command in _commands)
            {
                command.Execute();
                if (command.Result)
                {
                    Result = true;
                    return;
                }
            }
        }

    }
}
