// Stand-in written from the program's callers: Machines.Games.Game489.MegaWin.MegaWinExtensions is used here but not held by this program.

namespace Machines.Games.Game489.MegaWin
{
    public static partial class MegaWinExtensions
    {
        public static dynamic GetEnableBottomPanelAction(this global::BRITEVEX.Machines.Games.Game489.Animations.SmokinRapidRegularAnimationComponent self) => default;
    }
}
