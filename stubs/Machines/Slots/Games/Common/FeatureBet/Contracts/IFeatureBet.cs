// Stand-in written from the program's callers: Machines.Slots.Games.Common.FeatureBet.Contracts.IFeatureBet is used here but not held by this program.

namespace Machines.Slots.Games.Common.FeatureBet.Contracts
{
    public partial interface IFeatureBet
    {
    }
}
