/*
 * Dice bonus level kinds; None is the default zero value.
 */
namespace BRITEVEX.Machines.Slots.Bonus.DiceBonus.Dto
{
    public enum LevelType
    {
        None,
        Pick,
        PlayAgain
    }
}
