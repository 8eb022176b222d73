/*
 * Carries the Moulin Rouge bonus start data: the base start state plus the average bet, total and
 * active multipliers, set progress and a non-slot launch flag, all set once in the constructor.
 */
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.MoulinRougeBonus.BonusGameContainer.Models {
    public class MoulinRougeBonusStartModel : MiniGameStartModel {
        public readonly double AverageBet;
        public readonly int TotalMultiplier;
        public readonly int[] ActiveMultipliers;
        public readonly int[] SetsProgress;
        public readonly bool IsNonSlotLaunch;

        /// <summary>
        /// The arrays are stored by reference, so any later changes the caller makes to them show
        /// through these fields.
        /// </summary>
        public MoulinRougeBonusStartModel(MiniGameStartState state, 
            double averageBet, int totalMultiplier, int[] activeMultipliers, 
            int[] setsProgress, bool isNonSlotLaunch) : base(state) {
            AverageBet = averageBet;
            TotalMultiplier = totalMultiplier;
            ActiveMultipliers = activeMultipliers;
            SetsProgress = setsProgress;
            IsNonSlotLaunch = isNonSlotLaunch;
        }
    }
}
