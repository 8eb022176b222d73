/*
 * Carries a pick result from the data builder to the action builder. It holds the two reward dtos
 * the action builder dispatches as events, the picked item id, and per-item spin and icon data
 * that drive the progress and icon animations.
 */
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;
using System.Collections.Generic;

namespace BRITEVEX.GameFieldPickBonus.BonusGameContainer.Model
{
    public class GameFieldPickBonusClickModel : MiniGameClickModel
    {
        public readonly BonusFreeSpinsRewardDataDto FreeSpinsRewardDataDto;
        public readonly BonusGameFieldPickRewardDataDto GameFieldPickRewardDataDto;
        /// <summary>
        /// Also used as a list index into the reward infos, and in sound and state names such as
        /// "win2".
        /// </summary>
        public readonly int SelectedItemIndex;
        public readonly IReadOnlyList<GameFieldPickItemInfo> GameFieldPickItems;
        
        public GameFieldPickBonusClickModel(BonusFreeSpinsRewardDataDto freeSpinsRewardDataDto, BonusGameFieldPickRewardDataDto gameFieldPickRewardDataDto, MiniGameClickState state, int selectedItemIndex, IReadOnlyList<GameFieldPickItemInfo> gameFieldPickItems)
            : base(state)
        {
            FreeSpinsRewardDataDto = freeSpinsRewardDataDto;
            GameFieldPickRewardDataDto = gameFieldPickRewardDataDto;
            SelectedItemIndex = selectedItemIndex;
            GameFieldPickItems = gameFieldPickItems;
        }
    }
}
