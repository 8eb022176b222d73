/*
 * Makes, for a spin response, a command whose boolean result tells whether a respin is detected.
 */
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Contracts
{
    public interface IRespinDetectorCommandFactory
    {
        ICommandWithResult<bool> GetRespinDetectorCommand(SpinResponseEx responseEx);
    }
}
