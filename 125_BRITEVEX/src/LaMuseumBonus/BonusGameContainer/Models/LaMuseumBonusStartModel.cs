/*
 * Holds the state shown when the bonus opens: whether it is new or continued, the average bet, the
 * per-set rewards, the per-set progress and the item list.
 */
using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.LaMuseumBonus.BonusGameContainer.Models
{
    public class LaMuseumBonusStartModel : MiniGameStartModel
    {
        public readonly double AverageBet;

        public readonly double[] CurrentRewards;

        /// <summary>
        /// The data builder keeps this same array and updates it on every click.
        /// </summary>
        public readonly int[] SetsProgress;

        public readonly List<LaMuseumFeatureItem> FeatureItems;

        public LaMuseumBonusStartModel(
            MiniGameStartState state,
            double averageBet,
            double[] currentRewards,
            int[] setsProgress,
            List<LaMuseumFeatureItem> featureItems) : base(state)
        {
            AverageBet = averageBet;
            CurrentRewards = currentRewards;
            SetsProgress = setsProgress;
            FeatureItems = featureItems;
        }
    }
}
