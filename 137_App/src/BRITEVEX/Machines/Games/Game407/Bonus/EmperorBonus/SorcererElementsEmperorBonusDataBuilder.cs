// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game407.Bonus.EmperorBonus.SorcererElementsEmperorBonusDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game407.Bonus.EmperorBonus
{
    public partial class SorcererElementsEmperorBonusDataBuilder
    {
    }
}
