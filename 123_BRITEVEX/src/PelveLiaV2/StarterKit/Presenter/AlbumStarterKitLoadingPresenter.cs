/*
 * Decides whether the album's starter kit can be shown and completes with that answer. It
 * completes false at once when the skin has no milestone progress bar, the album is an archive, or
 * the clans set-completion feature is off. Otherwise it starts the static asset load and one
 * dynamic load (recompletion or regular) together. It completes true only if both loads report
 * true. Any exception is logged and completes false.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins;
using BRITEVEX.SlotoCardsV2.StarterKit.Interactor;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Presenter
{
    internal class AlbumStarterKitLoadingPresenter : PresenterBase<bool>
    {
        private readonly IStarterKitLoadingInteractor _loadingInteractor;
        private readonly IAlbumSkin _albumSkin;

        public AlbumStarterKitLoadingPresenter(IStarterKitLoadingInteractor loadingInteractor, IAlbumSkin albumSkin)
        {
            _loadingInteractor = loadingInteractor;
            _albumSkin = albumSkin;
        }

        #region Overrides of PresenterBase

        protected override Task OnInitialize()
        {
            if (!_albumSkin.IsMilestonesProgressBarSupported ||
                _loadingInteractor.IsArchive ||
                !_loadingInteractor.IsClansAlbumMilestoneSetCompletionEnabled)
            {
                Complete(false);
                return Task.CompletedTask;
            }
            
            // Started before the dynamic load and not awaited here, so both loads run at the same
            // time.
            var staticAssetsLoadingTask = _loadingInteractor.LoadStaticAssets(DisposeToken);

            var dynamicLoadingTask = _loadingInteractor.IsRecompletion
                ? _loadingInteractor.LoadRecompletionDynamicAssetsAndProgress(DisposeToken)
                : _loadingInteractor.LoadRegularDynamicAssetsAndProgress(DisposeToken);

            // WhenAll yields the two results in argument order, for example [true, false] when
            // only the static load succeeds.
            Task.WhenAll(staticAssetsLoadingTask, dynamicLoadingTask)
                .Then(OnLoadingComplete, DisposeToken)
                .Catch(OnError, Unit.Nothing, DisposeToken);

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }

        #endregion

        private void OnLoadingComplete(bool[] results)
        {
            // With [true, false] All returns false, so one failed load is enough to report false.
            Complete(results.All(b => b));
        }
        
        private void OnError(Exception exception)
        {
            Log.Error("Error", exception);
            // Completes false here too, so a failure never leaves the caller waiting.
            Complete(false);
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AlbumStarterKitLoadingPresenter));
    }
}
