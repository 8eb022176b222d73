/*
 * Roll title mode, either first click or continue click.
 */
namespace BRITEVEX.Machines.Slots.Bonus.DiceBonus.Dto
{
    public enum DiceBonusRollTitleMode
    {
        FirstClick,
        ContinueClick
    }
}
