/*
 * Returns an int array of sticked reels for a spin response.
 */
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.Respin.Contracts
{
    public interface IRespinStickedReelsCommandFactory
    {
        int[] GetStickedReels(SpinResponseEx responseEx);
    }
}
