/*
 * Stores whether popups may be shown and lets callers await that permission. SetShowPopupAllowance
 * changes the flag and raises ShowingAllowed only when it changes from false to true.
 * WaitShowingAllowance returns at once when the flag is set and the view can show. Otherwise it
 * waits for the next such change or for cancellation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.View.Communication;
using BRITEVEX.CasinoGuard.PopupAllowance.Service.Interface;

namespace BRITEVEX.CasinoGuard.PopupAllowance.Service
{
    public class CasinoGuardPopupAllowanceService : ICasinoGuardPopupAllowanceSetter, ICasinoGuardPopupAllowanceMonitor
    {
        private readonly IObservableViewContext _observableViewContext;

        private bool _isShowPopupAllowed;

        /// <summary>
        /// Starts with an empty handler, so Invoke never runs on a null delegate.
        /// </summary>
        private event Action ShowingAllowed = () => {};

        public CasinoGuardPopupAllowanceService(IObservableViewContext observableViewContext)
        {
            _observableViewContext = observableViewContext;
        }

        public void SetShowPopupAllowance(bool showPopupAllowance)
        {
            if (_isShowPopupAllowed != showPopupAllowance)
            {
                _isShowPopupAllowed = showPopupAllowance;
                if (showPopupAllowance)
                {
                    ShowingAllowed.Invoke();
                }
            }
        }

        public async Task WaitShowingAllowance(CancellationToken cancellationToken)
        {
            // The view context is checked only here; once the method is waiting, the next allow
            // event completes it without checking the view again.
            if (_isShowPopupAllowed && _observableViewContext.CanViewContextShow)
            {
                return;
            }

            var showingAllowanceTcs = new TaskCompletionSource<Unit>();
            // Cancellation cancels the task, so the await throws TaskCanceledException. The
            // finally block unsubscribes the handler and disposes the registration in both
            // outcomes.
            var cancellationRegistration = cancellationToken.Register(() => showingAllowanceTcs.TrySetCanceled());
            ShowingAllowed += OnShowingAllowed;

            try
            {
                await showingAllowanceTcs.Task;
            }
            finally
            {
                ShowingAllowed -= OnShowingAllowed;
                cancellationRegistration.Dispose();
            }

            return;

            void OnShowingAllowed()
            {
                showingAllowanceTcs.TrySetResult(Unit.Nothing);
            }
        }
    }
}
