/*
 * Runs the sync context's processing of queued work through the safe exception handler and, when
 * an error is swallowed, restarts the game given to SetGame.
 */
using BRITEVEX.Arena;

namespace BRITEVEX.CrashHandler
{
    using Monosyne.Threading.Invocations;

    using Monosyne.Threading;

    public class SafeThreadSyncContext : ThreadSyncContext
    {
        private SlotomaniaGame _game;

        /// <summary>
        /// If no game is set, the recovery action does nothing and a swallowed error is simply
        /// dropped.
        /// </summary>
        public void SetGame(SlotomaniaGame game)
        {
            _game = game;
        }

        public override void Process()
        {
            SafeExceptionHandlerUtil.WrapMethod(() => base.Process(), () => _game?.Restart());
        }
    }
}
