/*
 * Runs the loading step behind an overlay. It loads the static assets, then the feature's dynamic
 * assets, and completes with true when both succeed. An exception, or a false result from the
 * dynamic load, hides the overlay and hands the error to a child ErrorPresenter, whose outcome
 * completes this presenter. Every step receives DisposeToken for cancellation.
 */
using System;
using System.Threading.Tasks;

using BRITEVEX.FeatureInfo.API.Context;
using BRITEVEX.FeatureInfo.FeatureInfoLoading.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

using Core.Utils;

using Monosyne;

using SF.Common;
using SF.Common.View;

namespace BRITEVEX.FeatureInfo.FeatureInfoLoading.Presenter
{
    internal class FeatureInfoLoadingPresenter : PresenterBase<bool>
    {
        private readonly IFeatureInfoAssetsLoadingInteractor _interactor;
        private readonly IOverlay _overlay;
        private readonly IFeatureInfoContext _featureInfoContext;

        public FeatureInfoLoadingPresenter(IFeatureInfoAssetsLoadingInteractor interactor, IOverlay overlay, IFeatureInfoContext featureInfoContext)
        {
            _interactor = interactor;
            _overlay = overlay;
            _featureInfoContext = featureInfoContext;
        }

        /// <summary>
        /// Starts the chain without awaiting it, so initialization returns at once while loading
        /// goes on. The overlay stays up until OnComplete or OnError hides it.
        /// </summary>
        protected override Task OnInitialize()
        {
            _overlay.ShowOverlay();
            Observable
                .FromAsync(LoadStaticAssets).Then(LoadFeatureAssets, DisposeToken).Then(loaded => loaded ? OnComplete() : OnLoadFailed(), DisposeToken)
                .Catch(OnError, Unit.Nothing, DisposeToken);

            return TaskUtils.CompletedTask;
        }

        private Task<bool> LoadStaticAssets()
        {
            return _interactor.LoadStaticAssets(_featureInfoContext.StaticAssetsTag, DisposeToken);
        }

        private Task<bool> LoadFeatureAssets()
        {
            return _interactor.LoadAssets(_featureInfoContext.FeatureInfoId, _featureInfoContext.DynamicAssetTag, DisposeToken);
        }
        
        private Task<Unit> OnComplete()
        {
            _overlay.HideOverlay();
            Complete(true);
            return Task.FromResult(Unit.Nothing);
        }
        
        /// <summary>
        /// Sends a false load result down the same error path as an exception, so the error
        /// presenter appears in both cases.
        /// </summary>
        private Task<Unit> OnLoadFailed()
        {
            OnError(new InvalidOperationException("Feature assets could not be loaded."));
            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }

        private void OnError(Exception exception)
        {
            _overlay.HideOverlay();
            AddChild<ErrorPresenter, Exception>(exception).Observe().Then(Complete, DisposeToken);
        }
    }
}
