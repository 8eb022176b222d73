/*
 * Holds what the wheel screen needs when the bonus opens: the start state, average bet, picks
 * left, the multiplier accumulated so far and the feature items, as built by
 * NotreDameBonusDataBuilder.BuildStartDto.
 */
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.NotreDameBonus.BonusGameContainer.Models
{
    public class NotreDameBonusStartModel : MiniGameStartModel
    {
        public double AverageBet;
        public int SpinsLeft;
        /// <summary>
        /// Each click adds to this field in place, so it keeps the running total for the session.
        /// </summary>
        public double TotalMultiplier;
        public NotreDameFeatureItem[] FeatureItems;
        public bool IsNonSlotLaunch;
        public NotreDameBonusStartModel(MiniGameStartState state, double averageBet, int spinsLeft, double totalMultiplier, NotreDameFeatureItem[] featureItems, bool isNonSlotLaunch) : base(state)
        {
            AverageBet = averageBet;
            SpinsLeft = spinsLeft;
            TotalMultiplier = totalMultiplier;
            FeatureItems = featureItems;
            IsNonSlotLaunch = isNonSlotLaunch;
        }
    }
}
