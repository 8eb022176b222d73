/*
 * Queries over a BonusGameState: finding items, selected items and their rewards, detecting bomb
 * matches, deciding whether the bomb flow should resume, and summarizing rewards. The step builder
 * relies on IsBombMatched.
 */
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.BonusGame.Root
{
    internal interface IBonusGameStateExtractor
    {
        BonusGameItem GetItem(BonusGameState gameState, int itemId);
        BonusGameItem GetSelectedItem(BonusGameState gameState);
        BonusGameReward GetItemReward(BonusGameState gameState, int itemId);
        string GetItemRewardType(BonusGameState gameState, int itemId);
        bool IsBombMatched(BonusGameState gameState);
        bool IsItemWithBomb(BonusGameState gameState, int itemId);
        bool ShouldRestoreBombFlow(BonusGameState gameState);
        BonusGameRewardSummary[] CalculateRewardsSummary(BonusGameState gameState);
    }
}
