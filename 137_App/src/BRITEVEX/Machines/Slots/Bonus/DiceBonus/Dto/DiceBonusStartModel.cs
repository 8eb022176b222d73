// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Bonus.DiceBonus.Dto.DiceBonusStartModel is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Bonus.DiceBonus.Dto
{
    public partial class DiceBonusStartModel
    {
        public DiceBonusStartModel() { }
        public virtual dynamic BonusModelData { get; set; }
        public DiceBonusStartModel(dynamic arg0, dynamic dto, global::System.Collections.Generic.IReadOnlyList<double> scaleMeterValues) { }
        public virtual dynamic ScaleMeterValues { get; set; }
    }
}
