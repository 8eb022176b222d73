// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates.IsFirstFreeSpinsDetectorCommand is used here but not held by this program.
// Whether the response is of the first spin of a free-spins round.
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates
{
    public class IsFirstFreeSpinsDetectorCommand : ICommandWithResult<bool>
    {
        private readonly SpinResponseEx _response;

        public IsFirstFreeSpinsDetectorCommand(SpinResponseEx response)
        {
            _response = response;
        }

        public bool Result { get; private set; }

        public void Execute()
        {
            Result = _response != null && _response.Spin.WasFreeSpinsFirstRound;
        }

    }
}
