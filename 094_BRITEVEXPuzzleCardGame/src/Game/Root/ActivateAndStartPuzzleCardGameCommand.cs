/*
 * Starts a puzzle card game from a context, first activating the hero game when the context
 * carries only a hero game ID. Execute allows one run at a time by storing the run's task in the
 * shared storage. The run checks the view context, disposes any feature still running, activates
 * if needed and hands the resulting context to StartPuzzleCardGameCommand.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Root
{
    using System.Threading.Tasks;
    using Monosyne;
    using PuzzleCardGame.API;
    using PuzzleCardGame.HeroGame.Activation.Command;
    using Storage;
    using XLog;

    internal class ActivateAndStartPuzzleCardGameCommand : IActivateAndStartPuzzleCardGameCommand
    {
        #region Fields

        private static readonly Logger Log = LogManager.Default.GetLogger("StartPuzzleCardGameCommand");

        private readonly IPuzzleCardGameFeatureStorage _storage;
        private readonly IHeroGameActivationCommand _heroGameActivationCommand;
        private readonly IStartPuzzleCardGameCommand _startPuzzleCardGameCommand;

        #endregion

        public ActivateAndStartPuzzleCardGameCommand(IPuzzleCardGameFeatureStorage storage, IHeroGameActivationCommand heroGameActivationCommand,
            IStartPuzzleCardGameCommand startPuzzleCardGameCommand)
        {
            _storage = storage;
            _heroGameActivationCommand = heroGameActivationCommand;
            _startPuzzleCardGameCommand = startPuzzleCardGameCommand;
        }

        #region Implementation of Command<in PuzzleGameContext,out Task>

        public Task Execute(IPuzzleGameContext context)
        {
            // While a stored run is unfinished, a new call returns that same task and its own
            // context is ignored. A new run starts only when none exists or the last one has
            // completed.
            if (_storage.FeatureTask == null || _storage.FeatureTask.IsCompleted)
            {
                _storage.FeatureTask = ExecuteInternal(context);
            }

            return _storage.FeatureTask;
        }

        private async Task<Unit> ExecuteInternal(IPuzzleGameContext context)
        {
            if (context.ViewContext == null || !context.ViewContext.IsAlive)
            {
                Log.Error("ViewContext is null or dead!");
                return Unit.Nothing;
            }

            if (_storage.Feature != null && !_storage.Feature.Observe().IsCompleted)
            {
                _storage.Feature.Dispose();
            }

            var activatedContext = await ActivateHeroGame(context);
            if (activatedContext == null || activatedContext.StopToken.IsCancellationRequested) return Unit.Nothing;
            await _startPuzzleCardGameCommand.Execute(activatedContext);
            return Unit.Nothing;
        }

        private async Task<IPuzzleGameContext> ActivateHeroGame(IPuzzleGameContext context)
        {
            var heroGameId = context.HeroGameId;
            // Activation is needed only with a positive hero game ID and a missing game ID or game
            // type. For example, HeroGameId 7 with an empty GameId asks the activation command for
            // the game, while HeroGameId 0 returns the context unchanged. A null game info returns
            // null, so ExecuteInternal stops.
            if (context.HeroGameId > 0 && (string.IsNullOrWhiteSpace(context.GameId) || string.IsNullOrWhiteSpace(context.GameType)))
            {
                var gameInfo = await _heroGameActivationCommand.Execute(heroGameId, context.ActivationSource, context.ViewContext, context.StopToken);
                if(gameInfo == null) return null;
                return new PuzzleGameContext(context.ViewContext, gameInfo.GameType, gameInfo.GameId);
            }

            return context;
        }

        #endregion
    }
}
