/*
 * Carries the result of one click in the wheel bonus: the sectors the two wheels land on, whether
 * the game has ended, the items offered on the selection screen and the free-spins reward data.
 * Each item can carry a BonusRewardDto. Constructors set every field once, except
 * SelectedItemIndex, which callers assign after construction.
 */
using System.Collections.Generic;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.Episodes2Wheel.BonusGameContainer.Models
{
    public class BonusItemDto
    {
        public readonly int ItemId;
        public readonly bool Selected;
        public readonly int GroupId;
        public readonly BonusRewardDto BonusReward;
        /// <summary>
        /// bonusReward defaults to null, so an item built without a reward has a null BonusReward
        /// that readers must check.
        /// </summary>
        public BonusItemDto(int itemId, bool selected, int groupId, BonusRewardDto bonusReward = null)
        {
            ItemId = itemId;
            Selected = selected;
            GroupId = groupId;
            BonusReward = bonusReward;
        }
    }
    public class BonusRewardDto
    {
        public readonly double TotalBetValue;
        public readonly int FeatureId;
        public readonly int FsMode;
        public readonly int Amount;
        public BonusRewardDto(double totalBetValue, int featureId, int fsMode, int amount)
        {
            TotalBetValue = totalBetValue;
            FeatureId = featureId;
            FsMode = fsMode;
            Amount = amount;
        }
    }
    public class Episodes2WheelBonusClickModel : MiniGameClickModel
    {
        public readonly int OuterWheelSector;
        public readonly int InnerWheelSector;
        public readonly bool IsGameOver;
        public readonly List<BonusItemDto> ItemsOnSelectionScreen;
        public readonly BonusFreeSpinsRewardDataDto BonusFreeSpinsRewardDataDto;
        /// <summary>
        /// The constructor does not set this field, so it reads 0 until a caller assigns it.
        /// </summary>
        public int SelectedItemIndex;
        public Episodes2WheelBonusClickModel(MiniGameClickState state, int outerWheelSector, int innerWheelSector, List<BonusItemDto> itemsOnSelectionScreen, BonusFreeSpinsRewardDataDto bonusFreeSpinsRewardDataDto) : base(state)
        {
            // Derived once from the incoming state, and true only for MiniGameClickState.GameOver.
            IsGameOver = state == MiniGameClickState.GameOver;
            OuterWheelSector = outerWheelSector;
            InnerWheelSector = innerWheelSector;
            // The list reference is stored as given, so later changes the caller makes to that
            // list show through ItemsOnSelectionScreen.
            ItemsOnSelectionScreen = itemsOnSelectionScreen;
            BonusFreeSpinsRewardDataDto = bonusFreeSpinsRewardDataDto;
        }
    }
}
