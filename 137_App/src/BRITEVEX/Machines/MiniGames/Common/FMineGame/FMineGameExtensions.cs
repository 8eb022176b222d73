// Stand-in written from the program's callers: BRITEVEX.Machines.MiniGames.Common.FMineGame.FMineGameExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.MiniGames.Common.FMineGame
{
    public static partial class FMineGameExtensions
    {
        public static global::Monosyne.Scene.V3.AbstractNode CreateTextAnchor(this global::Monosyne.Scene.V3.BitmapTextNode self) => default;
    }
}
