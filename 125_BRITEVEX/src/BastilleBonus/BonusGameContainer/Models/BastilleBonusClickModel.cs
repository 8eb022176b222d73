/*
 * Get-only result of one pick. It carries the click state through the base class, the picked item
 * and feature, the matched combination ids, the item list shared with the start model, the
 * multiplier, the average bet, the last complete combination, the dimmed items and the win data.
 */
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.BastilleBonus.BonusGameContainer.Models
{
    public class BastilleBonusClickModel:MiniGameClickModel
    {
        private readonly BonusLaunchModes _launchMode;
        public int SelectedItemId { get; }
        public int ActiveFeatureId { get; }
        public int[] MatchedCombinations { get; }
        public List<BastilleBonusItem> ActualItems { get; }
        public bool IsTicketGame { get; }
        public int TotalMultiplier { get; }
        public double AverageBet { get; }
        public  BastilleBonusCombination WinCombination { get; }
        /// <summary>
        /// Empty unless the game is complete.
        /// </summary>
        public List<BastilleBonusItem> DimmedItems { get; }
        public BonusGameWinDataDto WinData { get; }
        /// <summary>
        /// True for every launch mode except the zero value.
        /// </summary>
        public bool IsNonSlotLaunch => _launchMode != 0;

        public BastilleBonusClickModel(MiniGameClickState bonusState, int selectedItemId, int activeFeatureId, int[] matchedCombinations, 
            List<BastilleBonusItem> actualItems, bool isTicketGame, int totalMultiplier, double averageBet, BastilleBonusCombination winCombination, 
            List<BastilleBonusItem> dimmedItems, BonusGameWinDataDto winData, BonusLaunchModes launchMode)
            : base(bonusState)
        {
            SelectedItemId = selectedItemId;
            ActiveFeatureId = activeFeatureId;
            MatchedCombinations = matchedCombinations;
            ActualItems = actualItems;
            IsTicketGame = isTicketGame;
            TotalMultiplier = totalMultiplier;
            AverageBet = averageBet;
            WinCombination = winCombination;
            DimmedItems = dimmedItems;
            WinData = winData;

            _launchMode = launchMode;
        }
    }
}
