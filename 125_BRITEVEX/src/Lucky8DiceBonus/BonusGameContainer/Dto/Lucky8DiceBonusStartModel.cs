/*
 * Start model for the Lucky8 dice bonus: it hands the start state to the MiniGameStartModel base
 * and keeps the bonus model data and scale meter values in readonly fields.
 */
using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.Lucky8DiceBonus.BonusGameContainer.Dto
{
    public class Lucky8DiceBonusStartModel : MiniGameStartModel
    {
        public readonly Lucky8DiceBonusModelData BonusModelData;
        public readonly IReadOnlyList<double> ScaleMeterValues;
        public Lucky8DiceBonusStartModel(
            MiniGameStartState state, 
            Lucky8DiceBonusModelData bonusModelData,
            IReadOnlyList<double> scaleMeterValues) 
            : base(state)
        {
            BonusModelData = bonusModelData;
            ScaleMeterValues = scaleMeterValues;
        }
    }
}
