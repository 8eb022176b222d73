/*
 * Holds start data as immutable values and is used both to start a game and to restore one.
 * ChoiceItems is read only on a fresh start. RoundId, MultiplierSum, SpinsLeft and the Restored
 * values are read only by the restore path. WheelMultipliers is read by both.
 */
using System.Collections.Generic;
using BRITEVEX.FancyWheelsBonus.BonusGameContainer.Builders;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.FancyWheelsBonus.BonusGameContainer.Models
{
    public class FancyWheelsStartModel : MiniGameStartModel
    {
        public double AverageBet { get; }
        public bool IsMfe { get; }
        public List<ChoiceItemDto> ChoiceItems { get; }
        public List<double> WheelMultipliers { get; }
        /// <summary>
        /// Counts from 1. A restore treats wheel RoundId - 1 as current and hides every wheel
        /// before it.
        /// </summary>
        public int RoundId { get; }
        public double MultiplierSum { get; }
        public int RestoredNumberOfWheels { get; }
        public double RestoredBaseMultiplier { get; }
        public int SpinsLeft { get; }

        public FancyWheelsStartModel(
            MiniGameStartState state, 
            double averageBet, 
            bool isMfe, 
            List<ChoiceItemDto> choiceItems, 
            List<double> wheelMultipliers, 
            int roundId, 
            double multiplierSum, 
            int restoredNumberOfWheels, 
            double restoredBaseMultiplier, 
            int spinsLeft) 
            : base(state)
        {
            AverageBet = averageBet;
            IsMfe = isMfe;
            // Both lists are stored as passed, so later changes by the caller are visible through
            // this model.
            ChoiceItems = choiceItems;
            WheelMultipliers = wheelMultipliers;
            RoundId = roundId;
            MultiplierSum = multiplierSum;
            RestoredNumberOfWheels = restoredNumberOfWheels;
            RestoredBaseMultiplier = restoredBaseMultiplier;
            SpinsLeft = spinsLeft;
        }
    }
}
