// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game395.Bonus.LooseCabooseDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game395.Bonus
{
    public partial class LooseCabooseDataBuilder
    {
    }
}
