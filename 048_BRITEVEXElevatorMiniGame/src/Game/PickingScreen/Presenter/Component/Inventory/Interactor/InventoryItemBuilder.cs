/*
 * Turns the extractor's reward summary for a game state into inventory item states, one per
 * summary entry and in the same order. Each state carries the formatted reward value, the reward
 * type, the inventory image URL for that type and whether it counts as newly added.
 */
using BRITEVEX.ElevatorMiniGame.BonusGame.Contracts;
using System.Linq;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.BonusGame.Root;
using BRITEVEX.ElevatorMiniGame.Game.Common.DynamicAssets;
using BRITEVEX.ElevatorMiniGame.Game.Common.Formatter;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Inventory.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Inventory.Interactor
{
    internal class InventoryItemBuilder : IInventoryItemBuilder
    {
        private readonly IElevatorMiniGameDynamicAssetsManager _assetsManager;
        private readonly IBonusGameStateExtractor _bonusGameStateExtractor;
        private readonly IElevatorMiniGameRewardValueFormatter _rewardValueFormatter;

        public InventoryItemBuilder(
            IElevatorMiniGameDynamicAssetsManager assetsManager, 
            IBonusGameStateExtractor bonusGameStateExtractor,
            IElevatorMiniGameRewardValueFormatter rewardValueFormatter)
        {
            _assetsManager = assetsManager;
            _bonusGameStateExtractor = bonusGameStateExtractor;
            _rewardValueFormatter = rewardValueFormatter;
        }

        public InventoryItemState[] Build(BonusGameState gameState, string itemType = null)
        {
            // With the default null type no entry is marked new.
            return _bonusGameStateExtractor.CalculateRewardsSummary(gameState).Select(x => CreateItem(x, itemType)).ToArray();
        }

        private InventoryItemState CreateItem(BonusGameRewardSummary bonusGameRewardSummary, string itemType)
        {
            var type = bonusGameRewardSummary.RewardType;
            var url = _assetsManager.GetInventoryRewardImageByType(type);
            // A null or empty itemType flags nothing. Otherwise every summary entry whose type
            // equals it (ordinal, case-sensitive string equality) is flagged, not just the first.
            var isNewItem = !string.IsNullOrEmpty(itemType) && type == itemType;
            return new InventoryItemState(_rewardValueFormatter.Format(bonusGameRewardSummary.Value), type, url, isNewItem);
        }
    }
}
