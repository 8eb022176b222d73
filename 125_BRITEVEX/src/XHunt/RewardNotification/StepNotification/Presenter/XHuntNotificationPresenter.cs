/*
 * Shows the loaded step notification as a modal view and completes when the view's show/hide flow
 * ends or the user clicks it. A click opens the hunt screen for the presenter's chase id through
 * the generic command proxy. When the view context cannot show, the presenter is already
 * cancelled, or the stored data lacks a trigger name or icon URL, nothing is shown and the
 * presenter does not complete itself.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using SF.Common.Navigation;
using SF.Common.View.Communication;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Api.Context;
using BRITEVEX.XHunt.RewardNotification.StepNotification.Interactor;
using BRITEVEX.XHunt.RewardNotification.StepNotification.View;
using BRITEVEX.Viper;

namespace BRITEVEX.XHunt.RewardNotification.StepNotification.Presenter
{
    [UsedImplicitly]
    public class XHuntNotificationPresenter : PresenterBase
    {
        private readonly IXHuntStepPassedNotificationView _view;
        private readonly IObservableViewContext _observableViewContext;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IXHuntNotificationInteractor _interactor;
        private readonly string _chaseId;

        public XHuntNotificationPresenter(
            IXHuntStepPassedNotificationView view,
            IObservableViewContext observableViewContext,
            GenericCommandProxy commandProxy,
            IXHuntNotificationInteractor interactor,
            string chaseId)
        {
            _view = view;
            _observableViewContext = observableViewContext;
            _commandProxy = commandProxy;
            _interactor = interactor;
            _chaseId = chaseId;
        }

        protected override Task OnInitialize()
        {
            // The click handler is attached before the early returns, so it is attached in every
            // case and detached again in OnDispose.
            Subscribe();
            
            if (!CanShowNotification())
            {
                return CompletedTask;
            }

            // processing canceled but we are still not closed
            if (DisposeToken.IsCancellationRequested)
            {
                return CompletedTask;
            }

            var viewData = _interactor.ViewData;
            // The loading interactor stores an empty string rather than null for a missing icon,
            // so only a null URL or null data stops the popup here.
            if (viewData?.TriggerName == null || viewData.HuntIconUrl == null)
            {
                return CompletedTask;
            }
            _view.SetData(viewData);
            // ShowModal is called before the flow runs so that the view is on screen when the show
            // animation starts.
            _observableViewContext.ViewContext.ShowModal(_view, DisposeToken);
            
            // Completion waits for the whole show-then-hide flow; a click can complete the
            // presenter earlier.
            _view.ShowFlow(DisposeToken).Then(Complete, DisposeToken);
            return CompletedTask;
        }

        protected override void OnDispose()
        {
            UnSubscribe();
            // Closing in OnDispose closes the view whether the presenter finished by click, by
            // timeout of the flow, or by cancellation.
            _view.DoClose(Unit.Nothing);
        }

        private bool CanShowNotification()
        {
            return _observableViewContext.CanViewContextShow;
        }

        private void Subscribe()
        {
            _view.Clicked += ViewClicked;
        }
        
        private void UnSubscribe()
        {
            _view.Clicked -= ViewClicked;
        }

        private void ViewClicked()
        {
            // Detaching first keeps repeated clicks from opening the hunt screen more than once.
            UnSubscribe();

            var xHuntContext = new XHuntContext(
                _observableViewContext.ViewContext,
                "x-hunt-step-notification",
                _chaseId);
            
            _commandProxy.Execute("BRITEVEX.XHunt", 
                "OpenXHunt", 
                (IXHuntContext)xHuntContext);

            Complete();
        }
    }
}
