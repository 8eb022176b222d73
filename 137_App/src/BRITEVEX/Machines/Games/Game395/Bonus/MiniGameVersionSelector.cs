// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game395.Bonus.MiniGameVersionSelector is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game395.Bonus
{
    public partial class MiniGameVersionSelector
    {
        public static float GetVersion() => default;
    }
}
