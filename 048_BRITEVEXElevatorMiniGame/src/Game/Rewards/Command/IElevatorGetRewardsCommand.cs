/*
 * Command contract whose single Execute call returns an array of reward view models.
 */
using BRITEVEX.ElevatorMiniGame.Game.Rewards.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.Rewards.Command
{
    internal interface IElevatorGetRewardsCommand
    {
        ElevatorRewardViewModel[] Execute();
    }
}
