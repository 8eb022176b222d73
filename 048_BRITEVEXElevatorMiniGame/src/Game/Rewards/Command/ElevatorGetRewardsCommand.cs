/*
 * Builds the list of reward entries shown for the bonus game. Execute reads the current game state
 * from storage and asks the state extractor for reward summaries. Each summary then becomes a view
 * model with an image url from the dynamic assets manager and, when its value is above one, a
 * formatted amount. No state is kept between calls.
 */
using BRITEVEX.ElevatorMiniGame.BonusGame.Contracts;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.BonusGame.Root;
using BRITEVEX.ElevatorMiniGame.Game.Common.DynamicAssets;
using BRITEVEX.ElevatorMiniGame.Game.Common.Formatter;
using BRITEVEX.ElevatorMiniGame.Game.Common.Storage;
using BRITEVEX.ElevatorMiniGame.Game.Rewards.Model;
using System.Collections.Generic;

namespace BRITEVEX.ElevatorMiniGame.Game.Rewards.Command
{
    internal class ElevatorGetRewardsCommand : IElevatorGetRewardsCommand
    {
        private readonly IElevatorMiniGameStorage _gameStorage;
        private readonly IElevatorMiniGameDynamicAssetsManager _assetsManager;
        private readonly IBonusGameStateExtractor _bonusGameStateExtractor;
        private readonly IElevatorMiniGameRewardValueFormatter _rewardValueFormatter;

        public ElevatorGetRewardsCommand(IElevatorMiniGameStorage gameStorage,
            IElevatorMiniGameDynamicAssetsManager assetsManager, IBonusGameStateExtractor bonusGameStateExtractor, 
            IElevatorMiniGameRewardValueFormatter rewardValueFormatter)
        {
            _gameStorage = gameStorage;
            _assetsManager = assetsManager;
            _bonusGameStateExtractor = bonusGameStateExtractor;
            _rewardValueFormatter = rewardValueFormatter;
        }

        public ElevatorRewardViewModel[] Execute()
        {
            return BuildRewardViewModels();
        }

        private ElevatorRewardViewModel[] BuildRewardViewModels()
        {
            var summaries = CalculateRewardsSummary();

            var result = new List<ElevatorRewardViewModel>();
            // Output order follows the order of the summaries the extractor returns.
            foreach (var summary in summaries)
            {
                var imageUrl = _assetsManager.GetInventoryRewardImageByType(summary.RewardType);

                // Values of 1 or less get no amount, so the reward shows only its image; for
                // example, a Value of 1 gives a model whose Amount is null, while a Value of 250
                // is formatted and attached.
                if (summary.Value <= 1)
                {
                    result.Add(new ElevatorRewardViewModel(imageUrl));
                    continue;
                }
                
                var amount = _rewardValueFormatter.Format(summary.Value);
                result.Add(new ElevatorRewardViewModel(imageUrl, amount));
            }

            return result.ToArray();
        }

        private BonusGameRewardSummary[] CalculateRewardsSummary()
        {
            // GameState is read fresh on each call, so the result reflects storage at the moment
            // Execute runs.
            return _bonusGameStateExtractor.CalculateRewardsSummary(_gameStorage.GameState);
        }
    }
}
