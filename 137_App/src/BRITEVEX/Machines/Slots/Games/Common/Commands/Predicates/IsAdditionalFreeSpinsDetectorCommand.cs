// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates.IsAdditionalFreeSpinsDetectorCommand is used here but not held by this program.
// Whether free spins were added by the response (a retrigger during free spins).
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates
{
    public class IsAdditionalFreeSpinsDetectorCommand : ICommandWithResult<bool>
    {
        private readonly SpinResponseEx _current;
        private readonly SpinResponseEx _previous;

        public IsAdditionalFreeSpinsDetectorCommand(SpinResponseEx current, SpinResponseEx previous)
        {
            _current = current;
            _previous = previous;
        }

        public bool Result { get; private set; }

        public void Execute()
        {
            Result = _current != null && _current.Spin.WereFreeSpinsAdded;
        }

    }
}
