// Machine 395's bonus piece, held by no file, written from its caller (Game521's bonus scenario, built from 395's pieces): the
// names of the view's animation series (each the series' own name; no caller shows other values).
namespace BRITEVEX.Machines.Games.Game395.Bonus
{
    public static class AnimationSeriesNames
    {
        public const string Bishwait = "Bishwait";
        public const string CarToInitialPosition = "CarToInitialPosition";
        public const string CenterPackage = "CenterPackage";
        public const string CenterPackageWin = "CenterPackageWin";
    }
}
