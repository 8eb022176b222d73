using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.Machines.Slots.Bonus.DiceBonus.Dto
{
    /// <summary>
    /// The dice bonus at its start: the start state, the dice and meter data parsed from the start response and the
    /// values written on the scale meter's steps.
    /// </summary>
    public class DiceBonusStartModel : MiniGameStartModel
    {
        public readonly DiceBonusModelData BonusModelData;

        public readonly IReadOnlyList<double> ScaleMeterValues;

        public DiceBonusStartModel(MiniGameStartState state, DiceBonusModelData bonusModelData, IReadOnlyList<double> scaleMeterValues)
            : base(state)
        {
            BonusModelData = bonusModelData;
            ScaleMeterValues = scaleMeterValues;
        }
    }
}
