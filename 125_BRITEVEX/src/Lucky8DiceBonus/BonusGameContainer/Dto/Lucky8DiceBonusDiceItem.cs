/*
 * Pairs a die's index with its state flags, which the data builder combines from Stick, Winning,
 * Unselected and Roll.
 */
namespace BRITEVEX.Lucky8DiceBonus.BonusGameContainer.Dto
{
    public class Lucky8DiceBonusDiceItem
    {
        public readonly int Id;

        public readonly Lucky8DiceBonusDiceState State;

        public Lucky8DiceBonusDiceItem(
            int id, 
            Lucky8DiceBonusDiceState state) 
        {
            Id = id;
            State = state;
        }
    }
}
