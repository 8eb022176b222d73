/*
 * Pairs the click state passed to the base model with the dice bonus data that the click response
 * animation renders.
 */
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.Machines.Slots.Bonus.DiceBonus.Dto
{
    public class DiceBonusClickModel : MiniGameClickModel
    {
        public readonly DiceBonusModelData BonusModelData;

        public DiceBonusClickModel(MiniGameClickState state, DiceBonusModelData bonusModelData) : base(state)
        {
            BonusModelData = bonusModelData;
        }
    }
}
