/*
 * Shows an overlay and starts all four loading steps at once: static assets, recovery or normal
 * game state, dynamic assets and card albums. The presenter completes with true only if every step
 * returned true. If any step throws, the overlay is hidden and it completes with false; the
 * success path leaves the overlay shown. OnInitialize returns at once, and the result arrives
 * later through Complete.
 */
using BRITEVEX.WheelOfStarsV2.API.Context;

namespace BRITEVEX.WheelOfStarsV2.Loading.Presenter {
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Core.Utils;
    using Monosyne;
    using SF.Common;
    using SF.Common.View;
    using Viper;
    using Interactor;

    internal class WOSLoadingPresenter : PresenterBase<bool> {
        private readonly IOverlay _overlay;
        private readonly IWOSLoadingInteractor _loadingInteractor;
        private readonly IWOSContext _context;
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(WOSLoadingPresenter));

        public WOSLoadingPresenter(
            IOverlay overlay,
            IWOSLoadingInteractor loadingInteractor,
            IWOSContext context
        ) {
            _overlay = overlay;
            _loadingInteractor = loadingInteractor;
            _context = context;
        }

        protected override Task OnInitialize() {
            _overlay.ShowOverlay();

            var staticAssets = _loadingInteractor.LoadStaticAssets(DisposeToken);
            var gameState = LoadState();
            var dynamicAssets = _loadingInteractor.LoadDynamicAssets(_context.CollectionId, DisposeToken);
            var slotoCards = InitSlotoCards();

            Task.WhenAll(staticAssets, gameState, dynamicAssets, slotoCards)
                .Then(ResourceLoadFinished, DisposeToken)
                .Catch(OnError, Unit.Nothing, DisposeToken);

            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose() {
        }

        /// <summary>
        /// WhenAll yields results in argument order. For example, [true, false, true, true]
        /// completes with false.
        /// </summary>
        private void ResourceLoadFinished(bool[] loadingResults)
        {
            Complete(loadingResults.All(loaded => loaded));
        }

        /// <summary>
        /// The context's recovery flag picks the recovery state over the preview. Either choice
        /// writes game state to storage.
        /// </summary>
        private Task<bool> LoadState()
        {
            return _context.IsRecovery
                ? _loadingInteractor.LoadRecoveryState(_context.CollectionId, DisposeToken)
                : _loadingInteractor.LoadGameState(_context.CollectionId, DisposeToken);
        }

        /// <summary>
        /// Card failure is the only step that logs here. The false is still passed on, so the whole
        /// load completes with false.
        /// </summary>
        private async Task<bool> InitSlotoCards()
        {
            var result = await _loadingInteractor.InitializeSlotoCards(_context.CollectionId, DisposeToken);

            if (!result) {
                Log.Error("The loading of SlotoCards failed");
                return false;
            }          
            
            return true;
        }

        /// <summary>
        /// The exception is not logged; it only closes the overlay and reports failure.
        /// </summary>
        private void OnError(Exception exception) {
            _overlay.HideOverlay();
            Complete(false);
        }
    }
}
