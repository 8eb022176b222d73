// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates.FeatureRespinDetectorCommand is used here but not held by this program.
// Tells whether the response goes on into a respin (its respin model says the next spin is one).
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates
{
    public partial class FeatureRespinDetectorCommand : ICommandWithResult<bool>
    {
        private readonly SpinResponseEx _response;

        public FeatureRespinDetectorCommand(SpinResponseEx response)
        {
            _response = response;
        }

        public bool Result { get; private set; }

        public void Execute()
        {
            Result = _response?.Respin != null && _response.Respin.NextSpinWillBeRespin;
        }

        public virtual T GetCommandResult<T>()
        {
            Execute();
            return (T)(object)Result;
        }
    }
}
