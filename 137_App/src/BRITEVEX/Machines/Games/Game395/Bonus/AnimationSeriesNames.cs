// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game395.Bonus.AnimationSeriesNames is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game395.Bonus
{
    public partial class AnimationSeriesNames
    {
        public static dynamic Bishwait { get; set; }
        public static dynamic CarToInitialPosition { get; set; }
        public static dynamic CenterPackage { get; set; }
        public static dynamic CenterPackageWin { get; set; }
    }
}
