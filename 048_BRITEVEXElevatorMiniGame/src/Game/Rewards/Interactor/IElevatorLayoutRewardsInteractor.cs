/*
 * Interactor contract with one call returning the reward view models as an array.
 */
using BRITEVEX.ElevatorMiniGame.Game.Rewards.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.Rewards.Interactor
{
    internal interface IElevatorLayoutRewardsInteractor
    {
        ElevatorRewardViewModel[] GetRewards();
    }
}
