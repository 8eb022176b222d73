/*
 * Answers read-only questions about a bonus game state: which item is selected, what reward an
 * item leads to, whether the bomb combination was hit, and what the matched rewards add up to. An
 * item's reward is found through the item id, then its feature id, then the first combination with
 * that feature id. Bomb checks compare reward types to the lowercase "end_game".
 */
using System.Linq;
using XLog;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.BonusGame.Root
{
    internal class BonusGameStateExtractor : IBonusGameStateExtractor
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("BonusGameStateExtractor");

        public BonusGameItem GetItem(BonusGameState gameState, int itemId)
        {
            return gameState.Items
                .FirstOrDefault(x => x.Id == itemId);
        }

        public BonusGameItem GetSelectedItem(BonusGameState gameState)
        {
            return gameState.Items
                .FirstOrDefault(x => x.Selected);
        }

        public BonusGameReward GetItemReward(BonusGameState gameState, int itemId)
        {
            // -1 stands for a missing item, and an item whose own FeatureId is -1 is treated the
            // same way and yields null. Example: item 4 with FeatureId 7 returns the reward of the
            // first combination whose FeatureId is 7, or null if no combination has it.
            int featureId = GetItem(gameState, itemId)?.FeatureId ?? -1;

            if (featureId == -1)
            {
                return null;
            }

            return gameState.Combinations
                .FirstOrDefault(c => c.FeatureId == featureId)?
                .Reward;
        }

        public string GetItemRewardType(BonusGameState gameState, int itemId)
        {
            BonusGameReward reward = GetItemReward(gameState, itemId);

            if (reward == null)
            {
                return string.Empty;
            }

            return reward.Type;
        }

        public bool IsBombMatched(BonusGameState gameState)
        {
            return gameState.Combinations.Any(c => c.Reward.Type == "END_GAME".ToLower() && c.IsMatched);
        }

        public bool IsItemWithBomb(BonusGameState gameState, int itemId)
        {
            return GetItemRewardType(gameState, itemId) == "END_GAME".ToLower();
        }

        public bool ShouldRestoreBombFlow(BonusGameState gameState)
        {
            return gameState.Level > 0 && gameState.GameStep == BonusGameStep.BombBuyExtraPick;
        }

        /// <summary>
        /// Example: matched rewards of type A worth 100 and 50 plus a matched end_game give one
        /// summary, A = 150; unmatched combinations and bomb rewards add nothing.
        /// </summary>
        public BonusGameRewardSummary[] CalculateRewardsSummary(BonusGameState gameState)
        {
            return gameState.Combinations
                .Where(c => c.IsMatched && c.Reward.Type != "END_GAME".ToLower())
                .GroupBy(x => x.Reward.Type)
                .Select(x =>
                {
                    string type = x.Key;
                    double amount = x.Sum(y => y.Reward.Value);

                    return new BonusGameRewardSummary(type, amount);
                })
                .ToArray();
        }
    }
}
