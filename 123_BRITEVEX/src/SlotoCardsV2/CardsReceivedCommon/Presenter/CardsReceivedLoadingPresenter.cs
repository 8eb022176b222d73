/*
 * Completes with true at once when the interactor reports the assets as already loaded. Otherwise
 * it shows the overlay, loads the assets and completes with the load's bool result. The overlay is
 * hidden on dispose, which also happens on the path where it was never shown.
 */
using Core.Utils;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Presenter
{
    internal class CardsReceivedLoadingPresenter : PresenterBase<bool>
    {
        private readonly ICardsReceivedLoadingInteractor _interactor;
        private readonly IOverlay _overlay;

        public CardsReceivedLoadingPresenter(ICardsReceivedLoadingInteractor interactor, IOverlay overlay)
        {
            _interactor = interactor;
            _overlay = overlay;
        }

        protected override Task OnInitialize()
        {
            if (_interactor.IsAssetsLoaded)
            {
                Complete(true);
                return Task.CompletedTask;
            }
            
            _overlay.ShowOverlay();
            
            // The empty Catch turns any load exception into a false result instead of an error
            // screen.
            Observable.FromAsync(() => _interactor.LoadAssets(DisposeToken))
                .Catch(ex => { }, false, DisposeToken)
                .Then(Complete, DisposeToken);

            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            _overlay.HideOverlay();
        }
    }
}
