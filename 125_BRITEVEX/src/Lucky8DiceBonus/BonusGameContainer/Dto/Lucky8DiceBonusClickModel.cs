/*
 * Carries one click result for the dice bonus game: the base click state plus the dice bonus data
 * built from one play response.
 */
namespace BRITEVEX.Lucky8DiceBonus.BonusGameContainer.Dto
{
    using MinigameCore.Dto;

    public class Lucky8DiceBonusClickModel : MiniGameClickModel
    {
        public readonly Lucky8DiceBonusModelData BonusModelData;

        public Lucky8DiceBonusClickModel(MiniGameClickState state, Lucky8DiceBonusModelData bonusModelData) : base(state)
        {
            BonusModelData = bonusModelData;
        }
    }
}
