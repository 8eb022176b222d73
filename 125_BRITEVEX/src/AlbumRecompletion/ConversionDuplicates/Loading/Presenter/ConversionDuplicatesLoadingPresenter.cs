/*
 * Loads the conversion assets behind an overlay and completes with the interactor's boolean
 * result. If the load throws, the overlay is hidden and an error presenter is shown. Once the
 * error presenter finishes, this presenter completes with false.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.View;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.Loading.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.Loading.Presenter
{
    internal class ConversionDuplicatesLoadingPresenter : PresenterBase<bool>
    {
        private readonly IConversionDuplicatesLoadingInteractor _assetsLoader;
        private readonly IOverlay _overlay;

        public ConversionDuplicatesLoadingPresenter(IConversionDuplicatesLoadingInteractor assetsLoader, IOverlay overlay)
        {
            _assetsLoader = assetsLoader;
            _overlay = overlay;
        }

        protected override Task OnInitialize()
        {
            // The overlay is shown before loading starts; in this class it is hidden only in
            // OnException.
            _overlay.ShowOverlay();
            return Observable.FromAsync(() => _assetsLoader.LoadAssets(DisposeToken))
                .Then(Complete, DisposeToken)
                .Catch(OnException, Unit.Nothing, DisposeToken);
        }

        /// <summary>
        /// Failure is reported upward as false only after the user has finished with the error
        /// presenter, not at the moment the exception is caught.
        /// </summary>
        private void OnException(Exception exception)
        {
            _overlay.HideOverlay();
            
            AddChild<ErrorPresenter>()
                .Observe()
                .Then(() => Complete(false), DisposeToken);
        }

        protected override void OnDispose()
        {
        }
    }
}
