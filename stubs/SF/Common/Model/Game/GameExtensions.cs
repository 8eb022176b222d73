// Stand-in written from the program's callers: SF.Common.Model.Game.GameExtensions is used here but not held by this program.

namespace SF.Common.Model.Game
{
    public static partial class GameExtensions
    {
        public static global::System.Threading.Tasks.Task AnimateDoubleValueAsyncText(this global::Monosyne.Scene.V3.BitmapTextNode self, double progressivePrizePool, int animateWinValue) => default;
        public static int FindStateDuration(this global::Monosyne.Scene.V3.Widgets.ButtonNode self, string lose_State) => default;
    }
}
