namespace BRITEVEX.Machines.Slots.Bonus.DiceBonus.Dto
{
    /// <summary>One die of the dice bonus: its index and how it shows (rolls, sticks, wins).</summary>
    public class DiceBonusDiceItem
    {
        public readonly int Id;

        public readonly DiceBonusDiceState State;

        public DiceBonusDiceItem(int id, DiceBonusDiceState state)
        {
            Id = id;
            State = state;
        }
    }
}
