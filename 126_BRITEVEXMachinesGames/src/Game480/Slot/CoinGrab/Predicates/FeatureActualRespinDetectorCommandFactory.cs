/*
 * Creates a new FeatureActualRespinDetectorCommand on every call, so commands share no state
 * between responses.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Contracts;

namespace BRITEVEX.Machines.Games.Game480.Slot.CoinGrab.Predicates
{
    public class FeatureActualRespinDetectorCommandFactory : IRespinDetectorCommandFactory
    {
        public ICommandWithResult<bool> GetRespinDetectorCommand(SpinResponseEx responseEx)
        {
            return new FeatureActualRespinDetectorCommand(responseEx);
        }
    }
}
