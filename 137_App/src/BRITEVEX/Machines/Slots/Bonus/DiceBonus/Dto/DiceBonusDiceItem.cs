// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Bonus.DiceBonus.Dto.DiceBonusDiceItem is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Bonus.DiceBonus.Dto
{
    public partial class DiceBonusDiceItem
    {
        public DiceBonusDiceItem() { }
        public DiceBonusDiceItem(int i, global::BRITEVEX.Machines.Slots.Bonus.DiceBonus.Dto.DiceBonusDiceState diceState) { }
        public virtual dynamic Id { get; set; }
        public virtual dynamic State { get; set; }
    }
}
