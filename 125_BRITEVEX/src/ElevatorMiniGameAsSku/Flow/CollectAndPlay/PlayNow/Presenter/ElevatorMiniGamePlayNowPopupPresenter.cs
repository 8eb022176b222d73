/*
 * Presenter that creates the play-now popup, adds a tutorial tooltip when a tutorial applies, and
 * hands the popup to ShowPopupDependingOnApplicationStateComponent for display. It completes with
 * the popup's bool result when the popup closes. It completes with false when the view can't be
 * created, the close is cancelled or any step throws. Disposing it disposes both the component and
 * the popup.
 */
using System;
using System.Threading.Tasks;
using Core;
using Monosyne;
using Monosyne.Ext;
using Nito.AsyncEx;
using SF.Common;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.ElevatorMiniGameAsSku.Common.Popup;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.CollectAndPlay.PlayNow.Interactor;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.CollectAndPlay.PlayNow.View;
using BRITEVEX.Viper;

namespace BRITEVEX.ElevatorMiniGameAsSku.Flow.CollectAndPlay.PlayNow.Presenter
{
    internal class ElevatorMiniGamePlayNowPopupPresenter : PresenterBase<bool>
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(ElevatorMiniGamePlayNowPopupPresenter));

        private readonly IUIFactory _uiFactory;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IElevatorMiniGamePlayNowPopupInteractor _popupInteractor;
        private readonly ShowPopupDependingOnApplicationStateComponent<bool> _showPopupComponent;

        private PlayElevatorMiniGameNowPopup _popup;
        private bool _isTutorialAvailable;

        public ElevatorMiniGamePlayNowPopupPresenter(IUIFactory uiFactory,
            IObservableViewContext observableViewContext,
            IElevatorMiniGamePlayNowPopupInteractor popupInteractor,
            ShowPopupDependingOnApplicationStateComponent<bool> showPopupComponent)
        {
            _uiFactory = uiFactory;
            _observableViewContext = observableViewContext;
            _popupInteractor = popupInteractor;
            _showPopupComponent = showPopupComponent;
        }

        protected override Task OnInitialize()
        {
            // Prepare must finish before TryShowPopup, so the popup exists and carries its tooltip
            // before it is shown; any exception ends in OnException.
            Observable.FromAsync(Prepare).Then(TryShowPopup, DisposeToken).Catch(OnException, DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        private async Task<Unit> Prepare()
        {
            // Started before the view is created, so the tutorial check runs alongside view
            // creation.
            var hasTutorialTask = _popupInteractor.HasTutorial();

            await CreateAndInitPopupView();

            // A failed view creation has already completed with false, so the tutorial result is
            // not awaited.
            if (Completed)
            {
                return Unit.Nothing;
            }

            _isTutorialAvailable = await hasTutorialTask;

            // The presenter may have completed while the tutorial check was pending; in that case
            // the popup is left untouched.
            if (!Completed)
            {
                UpdateTutorialTooltip();
            }

            return Unit.Nothing;
        }

        private async Task<Unit> TryShowPopup()
        {
            await _showPopupComponent.TryShowPopup(_popup, DisposeToken, _observableViewContext.ViewContext);

            return Unit.Nothing;
        }

        private async Task CreateAndInitPopupView()
        {
            if (Completed)
            {
                return;
            }
            
            _popup = await _uiFactory.CreateAndInitializeAsync<PlayElevatorMiniGameNowPopup>(DisposeToken);
            if (_popup == null)
            {
                Log.Warn($"Popup {nameof(PlayElevatorMiniGameNowPopup)} was not created. It is null.");
                Complete(false);
                return;
            }

            // The presenter's result comes only from this handler, from OnException or from the
            // null-view path.
            _popup.Closed += OnPopupClosed;
        }

        private void UpdateTutorialTooltip()
        {
            if (!_isTutorialAvailable)
            {
                return;
            }

            _popup?.WithTutorialTooltip();
        }

        private void OnPopupClosed(OperationResult<bool> operationResult)
        {
            Log.Info($"{nameof(PlayElevatorMiniGameNowPopup)} was closed.");
            // A cancelled close carries no usable bool, so it counts as false and skips the
            // tutorial step.
            if (operationResult.IsCancelled)
            {
                Log.Error("Unknown popup result.");
                Complete(false);
                return;
            }

            // Reached for every close that is not cancelled, whether the result is true or false.
            CompleteTutorialStep();

            Complete(operationResult.Result);
        }

        private void CompleteTutorialStep()
        {
            if (!_isTutorialAvailable)
            {
                return;
            }
            _popupInteractor.ProcessTutorialStep();
        }

        private Task<Unit> OnException(Exception e)
        {
            Log.Error($"{nameof(PlayElevatorMiniGameNowPopup)} completed with exception.", e);
            Complete(false);

            return Task.FromResult(Unit.Nothing);
        }

        private void DisposePopup()
        {
            if (_popup == null)
            {
                return;
            }

            // Disposing the component runs its Unsubscribe, which releases any pending in-slot
            // wait.
            _showPopupComponent.DisposeIfNotNull();
            // Detached before Dispose because the popup's Dispose calls DoClose(false).
            _popup.Closed -= OnPopupClosed;
            _popup.Dispose();
        }

        protected override void OnDispose()
        {
            DisposePopup();
        }
    }
}
