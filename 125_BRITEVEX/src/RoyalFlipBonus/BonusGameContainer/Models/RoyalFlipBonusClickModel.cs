/*
 * Carries the result of one pick in the bonus game: the click state given to the
 * MiniGameClickModel base, the bet and amounts, the picked item, the items left unpicked, the win
 * data, the winning item type and the game-over flag. Every field is set once in the constructor,
 * and only LaunchMode is writable afterwards.
 */
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.RoyalFlipBonus.BonusGameContainer.Models
{
    public class RoyalFlipBonusClickModel : MiniGameClickModel
    {
        public readonly double AverageBet;
        public readonly double TotalAmount;
        public readonly double CurrentAmount;
        public readonly RoyalFlipBonusItemDto PickedItem;
        public readonly bool IsTicketGame;
        public readonly BonusGameWinDataDto WinData;
        public BonusLaunchModes LaunchMode;
        public readonly ItemType ItemTypeWin;
        public readonly bool GameOver;
        public readonly List<RoyalFlipBonusItemDto> NotSelectedItems;

        /// <summary>
        /// This is true for every launch mode except NonGameLaunch. Because LaunchMode can be
        /// reassigned, the result follows any later change to it.
        /// </summary>
        public bool IsNonSlotLaunch => LaunchMode != BonusLaunchModes.NonGameLaunch;

        public RoyalFlipBonusClickModel(MiniGameClickState state, double averageBet,
            double cumulatedMultiplier, double amountWon, RoyalFlipBonusItemDto clickedCoin,
            bool isTicketGame, BonusGameWinDataDto bonusGameWinData, BonusLaunchModes launchMode, ItemType itemType,
            bool gameOver, List<RoyalFlipBonusItemDto> nonPickedItems) : base(state)
        {
            AverageBet = averageBet;
            // TotalAmount is filled from the cumulated multiplier, not from a money amount.
            TotalAmount = cumulatedMultiplier;
            CurrentAmount = amountWon;
            PickedItem = clickedCoin;
            IsTicketGame = isTicketGame;
            WinData = bonusGameWinData;
            LaunchMode = launchMode;
            ItemTypeWin = itemType;
            GameOver = gameOver;
            NotSelectedItems = nonPickedItems;
        }
    }
}
