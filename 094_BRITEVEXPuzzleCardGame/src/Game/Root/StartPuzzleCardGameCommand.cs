/*
 * Builds and starts a new puzzle card game presentation root from a context and records it as the
 * current feature. A dead or missing view context logs an error and yields a completed task.
 * Otherwise any feature still running is disposed first, so only one root stays live, and the
 * returned task is the new root's Observe task.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Root
{
    using System.Threading.Tasks;
    using Bootstrap;
    using Core.Utils;
    using PuzzleCardGame.API;
    using Storage;
    using Viper;
    using XLog;

    internal class StartPuzzleCardGameCommand : IStartPuzzleCardGameCommand
    {
        #region Fields

        private static readonly Logger Log = LogManager.Default.GetLogger("StartPuzzleCardGameCommand");

        private readonly IPuzzleCardGameFeatureStorage _storage;
        private readonly IPuzzleCardGameBuilder _gameBuilder;

        #endregion

        public StartPuzzleCardGameCommand(IPuzzleCardGameFeatureStorage storage, IPuzzleCardGameBuilder gameBuilder)
        {
            _storage = storage;
            _gameBuilder = gameBuilder;
        }

        #region Implementation of Command<in PuzzleGameContext,out Task>

        public Task Execute(IPuzzleGameContext context)
        {
            if (context.ViewContext == null || !context.ViewContext.IsAlive)
            {
                Log.Error("ViewContext is null or dead!");
                return TaskUtils.CompletedTask;
            }

            if (_storage.Feature != null && !_storage.Feature.Observe().IsCompleted)
            {
                _storage.Feature.Dispose();
            }

            var gameRoot = _gameBuilder.Build(context);
            // Stored before returning so later checks of the storage see this root.
            _storage.Feature = gameRoot;
            return gameRoot.Observe();
        }

        #endregion
    }
}
