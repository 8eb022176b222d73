/*
 * Restores unfinished puzzle card games for a game type on a given view context. Execute shows a
 * loading overlay while the game IDs are fetched and stops if cancelled or if no IDs come back.
 * For the three listed types it preloads the puzzle_game assets. It then locks the view context
 * and starts each game in turn, showing a recovery popup before each one for those types.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Recovery.Command
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using API;
    using RemoteResourcesExtensions.Assets;
    using Monosyne;
    using PuzzleCardGame.Game.Root;
    using SF.Common;
    using SF.Common.UI;
    using SF.Common.View;
    using View;

    internal class RestorePuzzleCardGameCommand : IRestorePuzzleCardGameCommand
    {
        #region Fields

        private readonly IGetPuzzleCardGameIdsToRestoreCommand _gameIdsToRestoreCommand;
        private readonly IStartPuzzleCardGameCommand _startPuzzleCardGameCommand;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IUIFactory _uiFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        /// <summary>
        /// These game types get the asset preload and the recovery popup. The same three names
        /// filter what PuzzleCardGameRecoveryController enqueues, so both lists must change
        /// together.
        /// </summary>
        private readonly string[] _shyniRecoveryGameTypes = {
            "ShinySlotoCityHero",
            "ShinyTvHero",
            "ShinyCelebrationsHero"
        };

        #endregion

        public RestorePuzzleCardGameCommand(IGetPuzzleCardGameIdsToRestoreCommand gameIdsToRestoreCommand,
            IStartPuzzleCardGameCommand startPuzzleCardGameCommand, IOverlayFactory overlayFactory, IUIFactory uiFactory, IRemoteAssetsHandler assetsHandler)
        {
            _gameIdsToRestoreCommand = gameIdsToRestoreCommand;
            _startPuzzleCardGameCommand = startPuzzleCardGameCommand;
            _overlayFactory = overlayFactory;
            _uiFactory = uiFactory;
            _assetsHandler = assetsHandler;
        }

        #region Implementation of Command<out Task>

        public async Task<Unit> Execute(IViewContext viewContext, string gameType, CancellationToken cancellationToken)
        {
            var overlayToken = _overlayFactory.Show(viewContext);
            // Any exception from the fetch is ignored, and an empty array is passed as the
            // fallback result. The overlay is disposed in Finally whether the fetch succeeds or
            // throws, and the null-conditional covers a Show that returned null.
            var gameIds = await GetGameIds(gameType, cancellationToken)
                .Catch((Exception ex) => { }, new string[0], cancellationToken)
                .Finally(() => overlayToken?.Dispose());

            if(cancellationToken.IsCancellationRequested || gameIds == null || !gameIds.Any()) return Unit.Nothing;

            if (_shyniRecoveryGameTypes.Contains(gameType))
            {
                var assetsLoaded = await LoadAssets(cancellationToken);
                if (!assetsLoaded || cancellationToken.IsCancellationRequested) return Unit.Nothing;
            }

            // The lock is held for the whole loop, so the games run one after another and each
            // start is awaited before the next ID. Cancellation is checked after every popup and
            // every game.
            using (var lockedContext = await viewContext.Lock(cancellationToken))
            {
                foreach (var gameId in gameIds)
                {
                    if (_shyniRecoveryGameTypes.Contains(gameType))
                    {
                        var recoveryPresenter = await _uiFactory.CreateAndInitializeAsync<ShinyMinigameRecoveryPopup>(cancellationToken);
                        await lockedContext.ShowModal(recoveryPresenter, cancellationToken);
                        if (cancellationToken.IsCancellationRequested) return Unit.Nothing;
                    }

                    var context = new PuzzleGameContext(lockedContext, gameType, gameId);
                    await _startPuzzleCardGameCommand.Execute(context);
                    if (cancellationToken.IsCancellationRequested) return Unit.Nothing;
                }
            }

            return Unit.Nothing;
        }
        #endregion

        private Task<string[]> GetGameIds(string gameType, CancellationToken cancellationToken) => _gameIdsToRestoreCommand.Execute(gameType, cancellationToken);

        private async Task<bool> LoadAssets(CancellationToken cancellationToken)
        {
            // Returns false when the request reports failure, and Execute then restores nothing.
            var isAssetsLoaded = await _assetsHandler.RequestAndWait("puzzle_game", cancellationToken);
            if (!isAssetsLoaded) return false;

            return true;
        }
    }
}
