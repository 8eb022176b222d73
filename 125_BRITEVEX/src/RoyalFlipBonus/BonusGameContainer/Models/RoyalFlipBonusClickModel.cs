using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.RoyalFlipBonus.BonusGameContainer.Models
{
    /// <summary>
    /// State for a single tile click. It carries the picked tile, the running amounts, and the
    /// tiles that were not picked.
    /// </summary>
    public class RoyalFlipBonusClickModel : MiniGameClickModel
    {
        public readonly double AverageBet;
        public readonly double TotalAmount;
        public readonly double CurrentAmount;
        public readonly RoyalFlipBonusItemDto PickedItem;
        public readonly bool IsTicketGame;
        public readonly BonusGameWinDataDto WinData;
        /// <summary>
        /// LaunchMode is the only field that is not readonly, so it can be changed after the model
        /// is built.
        /// </summary>
        public BonusLaunchModes LaunchMode;
        public readonly ItemType ItemTypeWin;
        public readonly bool GameOver;
        public readonly List<RoyalFlipBonusItemDto> NotSelectedItems;

        /// <summary>
        /// True for every launch mode except NonGameLaunch.
        /// </summary>
        public bool IsNonSlotLaunch => LaunchMode != BonusLaunchModes.NonGameLaunch;

        public RoyalFlipBonusClickModel(MiniGameClickState bonusState, double averageBet,
            double totalAmount, double currentAmount, RoyalFlipBonusItemDto pickedItem,
            bool isTicketGame, BonusGameWinDataDto winData, BonusLaunchModes launchMode, ItemType itemTypeWin,
            bool gameOver, List<RoyalFlipBonusItemDto> notSelectedItems) : base(bonusState)
        {
            AverageBet = averageBet;
            TotalAmount = totalAmount;
            CurrentAmount = currentAmount;
            PickedItem = pickedItem;
            IsTicketGame = isTicketGame;
            WinData = winData;
            LaunchMode = launchMode;
            ItemTypeWin = itemTypeWin;
            GameOver = gameOver;
            NotSelectedItems = notSelectedItems;
        }
    }
}
