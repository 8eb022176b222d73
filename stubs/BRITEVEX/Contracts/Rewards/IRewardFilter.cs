// Stand-in written from the program's callers: BRITEVEX.Contracts.Rewards.IRewardFilter is used here but not held by this program.

namespace BRITEVEX.Contracts.Rewards
{
    public partial interface IRewardFilter
    {
    }
}
