/*
 * Fills the triggers scroll view with the view data from the scroll interactor once the presenter
 * is initialized. Initialization starts the load without awaiting it and returns at once. The
 * result is passed to the view, and any failure is logged and completes the presenter instead of
 * leaving it open with an empty list.
 */
namespace BRITEVEX.XHunt.Triggers.Presenter
{
    using Interactor;
    using Monosyne;
    using SF.Common;
    using System;
    using System.Threading.Tasks;
    using View;
    using Viper;
    using XLog;

    internal class XHuntTriggersScrollPresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("XHuntArenaMilestonesPresenter");
        private readonly IXHuntTriggersScrollView _view;
        private readonly IXHuntTriggersScrollInteractor _interactor;

        public XHuntTriggersScrollPresenter(
            IXHuntTriggersScrollView view,
            IXHuntTriggersScrollInteractor interactor)
        {
            _view = view;
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            Observable.FromAsync(() => _interactor.GetTriggersViewData(DisposeToken))
                .Then(InitializeView, DisposeToken)
                .Catch<Unit>(OnException, DisposeToken);
            return CompletedTask;
        }

        /// <summary>
        /// Nothing to release here: no subscriptions are made, and the load is tied to
        /// DisposeToken.
        /// </summary>
        protected override void OnDispose()
        {
        }

        private void InitializeView(
            System.Collections.Generic.List<View.Data.TriggerViewData> triggerViewData)
        {
            _view.SetTriggers(triggerViewData);
        }

        private Task<Unit> OnException(Exception ex)
        {
            Log.Error("Failed to load trigger view data: " + ex);
            Complete();
            return Task.FromResult(Unit.Nothing);
        }
    }
}
