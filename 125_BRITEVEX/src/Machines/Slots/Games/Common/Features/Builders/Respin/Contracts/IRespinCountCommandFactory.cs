/*
 * Makes, for a spin response, a command whose integer result is the respin count.
 */
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.Respin.Contracts
{
    public interface IRespinCountCommandFactory
    {
        ICommandWithResult<int> GetRespinCountCommand(SpinResponseEx responseEx);
    }
}
