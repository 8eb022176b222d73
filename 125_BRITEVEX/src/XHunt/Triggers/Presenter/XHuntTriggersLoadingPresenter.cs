/*
 * Runs the triggers loading step behind an overlay and completes with the interactor's boolean
 * load result. On true the overlay is left up for the next presenter. On false, or on an
 * exception, the overlay is hidden here. Exceptions go to an error presenter before this presenter
 * completes.
 */
using System;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.View;
using BRITEVEX.XHunt.Triggers.Interactor;
using BRITEVEX.Viper;
using Monosyne;

namespace BRITEVEX.XHunt.Triggers.Presenter
{
    public class XHuntTriggersLoadingPresenter : PresenterBase<bool>
    {
        private readonly IXHuntTriggersLoadingInteractor _interactor;
        private readonly IOverlay _overlay;

        public XHuntTriggersLoadingPresenter(IXHuntTriggersLoadingInteractor interactor, IOverlay overlay)
        {
            _interactor = interactor;
            _overlay = overlay;
        }

        protected override Task OnInitialize()
        {
            _overlay.ShowOverlay();

            Observable.FromAsync(() => _interactor.Load(DisposeToken))
                .Then(result =>
                {
                    // A false result hides the overlay now, because XHuntTriggersPresenter then
                    // skips the popup. On true the overlay is left visible.
                    if (!result)
                        _overlay.HideOverlay();
                    return result;
                }, DisposeToken)
                .Then(Complete, DisposeToken)
                .Catch(OnException, DisposeToken);
            
            return CompletedTask;
        }

        protected override void OnDispose() {}
        /// <summary>
        /// Hides the overlay, shows the error presenter and completes this presenter through
        /// Complete once that child finishes.
        /// </summary>
        private Task<Unit> OnException(Exception ex)
        {
            _overlay.HideOverlay();
            return AddChild<BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter.ErrorPresenter, Exception>(ex).Observe()
                .Then(Complete, DisposeToken);
        }
    }
}
