/*
 * Loads what the puzzle game needs before it starts: two named remote asset packs in a fixed
 * order, then each injected IPuzzleGameAssetsLoader one after another. A false from either pack
 * request ends the method with false and skips the loaders. Cancellation is checked only after the
 * first pack; after the second, only its result is checked.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.PuzzleCardGame.Game.Loading.Interactor
{
    class PuzzleGameLoadingInteractor : IPuzzleGameLoadingInteractor
    {
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IEnumerable<IPuzzleGameAssetsLoader> _assetsLoaders;

        public PuzzleGameLoadingInteractor(IRemoteAssetsHandler assetsManager, IEnumerable<IPuzzleGameAssetsLoader> assetsLoaders)
        {
            _assetsHandler = assetsManager;
            _assetsLoaders = assetsLoaders;
        }

        public async Task<bool> LoadAssets(CancellationToken stopToken)
        {
            if (!await _assetsHandler.RequestAndWait("coins_premade_fly_animation", stopToken) ||
                stopToken.IsCancellationRequested)
            {
                return false;
            }

            if (!await _assetsHandler.RequestAndWait("puzzle_game", stopToken))
            {
                return false;
            }

            // Results are ANDed, so every loader still runs after one of them fails; loaders
            // returning true, false, true give false.
            var assetsLoaded = true;
            foreach (var assetsLoader in _assetsLoaders)
            {
                var loaded = await assetsLoader.LoadAssets();
                assetsLoaded &= loaded;
            }

            return assetsLoaded;
        }
    }
}
