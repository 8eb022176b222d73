// Stand-in written from the program's callers: Monosyne.ContextMarshaller is used here but not held by this program.
// Runs work on the game's thread: at once when called there, else posted to it.
using Monosyne.Threading;

namespace Monosyne
{
    public partial class ContextMarshaller
    {
        /// <summary>Posts the action to the game's thread (runs it at once when called there); the task ends when it has run.</summary>
        public static global::System.Threading.Tasks.Task MarshalAsync(global::Monosyne.Game game, global::System.Action action) =>
            game.GameThreadEnvironment.MarshalAsync(action);

        /// <summary>Runs the action on the game's thread, not awaited.</summary>
        public static void Marshal(global::Monosyne.Game game, global::System.Action action) =>
            game.GameThreadEnvironment.Marshal(action);
    }
}
