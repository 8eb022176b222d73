/*
 * Gives the rewards layout its reward view models by running the get-rewards command; each call to
 * GetRewards runs the command again and returns a new array.
 */
using BRITEVEX.ElevatorMiniGame.Game.Rewards.Command;
using BRITEVEX.ElevatorMiniGame.Game.Rewards.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.Rewards.Interactor
{
    internal class ElevatorLayoutRewardsInteractor : IElevatorLayoutRewardsInteractor
    {
        private readonly IElevatorGetRewardsCommand _rewardsCommand;

        public ElevatorLayoutRewardsInteractor(IElevatorGetRewardsCommand rewardsCommand)
        {
            _rewardsCommand = rewardsCommand;
        }

        public ElevatorRewardViewModel[] GetRewards()
        {
            return _rewardsCommand.Execute();
        }
    }
}
