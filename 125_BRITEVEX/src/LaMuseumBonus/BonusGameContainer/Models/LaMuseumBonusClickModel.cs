/*
 * Holds the result of one pick for the presentation layer. It carries the click state, the average
 * bet, the per-set rewards, the honeypot amount, the shared item list, the picked item, the items
 * to dim at game end and the win data.
 */
using System.Collections.Generic;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.LaMuseumBonus.BonusGameContainer.Models
{
    public class LaMuseumBonusClickModel : MiniGameClickModel
    {
        public readonly double AverageBet;

        /// <summary>
        /// Indexed by set id from 0 to 3, with the jackpot set at index 0.
        /// </summary>
        public readonly double[] CurrentRewards;

        public readonly double HoneypotReward;

        public readonly List<LaMuseumFeatureItem> FeatureItems;

        public readonly LaMuseumFeatureItem SelectedItem;

        public readonly List<LaMuseumFeatureItem> DimmedItems;

        /// <summary>
        /// Built from the bonus game data and the win sum, which is the jackpot set's reward or a
        /// multiplier times the average bet.
        /// </summary>
        public readonly BonusGameWinDataDto WinData;

        public LaMuseumBonusClickModel(
            MiniGameClickState state,
            double averageBet,
            double[] currentRewards,
            double honeypotReward,
            List<LaMuseumFeatureItem> featureItems,
            LaMuseumFeatureItem selectedItem,
            List<LaMuseumFeatureItem> dimmedItems,
            BonusGameWinDataDto winData) : base(state)
        {
            AverageBet = averageBet;
            CurrentRewards = currentRewards;
            HoneypotReward = honeypotReward;
            FeatureItems = featureItems;
            SelectedItem = selectedItem;
            DimmedItems = dimmedItems;
            WinData = winData;
        }
    }
}
