/*
 * Carries the dice bonus state at start, which the input processor reads when no click has
 * happened yet. Its readonly fields are set once in the constructor, and the lists remain the
 * caller's instances. Like the click model, it keeps only IsMfe from the launch mode.
 */
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.LondonBonus.BonusGameContainer.Models
{
    public class LondonBonusStartModel : MiniGameStartModel
    {
        public readonly double AverageBet;
        public readonly List<LondonBonusFeatureItem> FeatureItems;
        public readonly List<LondonBonusFeatureItem> DimmedItems;
        public readonly double TotalMultiplier;
        public readonly int RoundId;
        public readonly int Attempts;
        public readonly bool IsMfe;
        public readonly double TotalPrize;


        public LondonBonusStartModel(
            MiniGameStartState state,
            double averageBet,
            List<LondonBonusFeatureItem> featureItems,
            List<LondonBonusFeatureItem> dimmedItems,
            double totalMultiplier,
            int roundId,
            int attempts,
            BonusLaunchModes launchMode) : base(state)
        {
            AverageBet = averageBet;
            FeatureItems = featureItems;
            DimmedItems = dimmedItems;
            TotalMultiplier = totalMultiplier;
            RoundId = roundId;
            Attempts = attempts;
            IsMfe = launchMode == BonusLaunchModes.GameManiaBonus;
            // Worked out once from the two stored values, so it is not recomputed later; for
            // example, an average bet of 2.5 and a multiplier of 4 give 10.
            TotalPrize = AverageBet * TotalMultiplier;
        }
    }
}
