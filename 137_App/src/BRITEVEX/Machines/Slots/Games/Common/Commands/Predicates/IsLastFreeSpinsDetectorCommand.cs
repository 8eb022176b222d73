// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates.IsLastFreeSpinsDetectorCommand is used here but not held by this program.
// Whether the response is of the last spin of a free-spins round.
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates
{
    public class IsLastFreeSpinsDetectorCommand : ICommandWithResult<bool>
    {
        private readonly SpinResponseEx _current;
        private readonly SpinResponseEx _previous;

        public IsLastFreeSpinsDetectorCommand(SpinResponseEx current, SpinResponseEx previous)
        {
            _current = current;
            _previous = previous;
        }

        public bool Result { get; private set; }

        public void Execute()
        {
            Result = _current != null && _current.Spin.WasFreeSpinsLastRound;
        }

    }
}
