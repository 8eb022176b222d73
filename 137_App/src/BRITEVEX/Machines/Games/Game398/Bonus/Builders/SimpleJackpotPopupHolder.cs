// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game398.Bonus.Builders.SimpleJackpotPopupHolder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game398.Bonus.Builders
{
    public partial class SimpleJackpotPopupHolder
    {
    }
}
