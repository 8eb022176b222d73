/*
 * Builds the arena bottom panel. On initialization InitializeView runs inside an observable, so
 * any exception it throws reaches OnException instead of escaping OnInitialize. InitializeView
 * attaches the buy and triggers child presenters to the same view and then fills the view from
 * interactor data. On failure the panel is hidden, an ErrorPresenter child is shown with the
 * exception, and this presenter completes once that child's observable finishes.
 */
using System;
using System.Threading.Tasks;
using Core.Extensions;
using Core.Utils;
using Monosyne;
using BRITEVEX.XHunt.BottomPanel.Presenter;
using Autofac;
using SF.Common;
using BRITEVEX.XHunt.Arena.Interactor;
using BRITEVEX.XHunt.Arena.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.XHunt.Arena.Presenter
{
    internal class XHuntArenaBottomPanelPresenter : PresenterBase
    {
        private readonly IXHuntArenaBottomPanelView _view;
        private readonly IXHuntArenaBottomInteractor _interactor;

        public XHuntArenaBottomPanelPresenter(IXHuntArenaBottomPanelView view, IXHuntArenaBottomInteractor interactor)
        {
            _view = view;
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            Observable.FromAction(InitializeView)
                .Catch(OnException, DisposeToken);
            
            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
        }
        
        private Task<Unit> OnException(Exception ex)
        {
            _view.SetActive(false);
            return AddChild<ErrorPresenter, Exception>(ex).Observe().Then(Complete, DisposeToken);
        }

        private void InitializeView()
        {
            AddChild<XHuntBottomPanelBuyPresenter, BottomPanel.View.IXHuntBottomPanelBuyView>(_view,null);
            AddChild<XHuntBottomPanelTriggersPresenter, BottomPanel.View.IXHuntBottomPanelTriggersView>(_view,null);

            _view.SetHuntIndication(_interactor.HuntIcon);

            // The payment button is offered only to users without a pass. For example, HasPass
            // true gives false whatever ShowPaymentScreen says.
            var showPaymentScreen = !_interactor.HasPass && _interactor.ShowPaymentScreen;

            _view.SetButtonsState(showPaymentScreen, _interactor.ShowTriggerScreen);
        }
    }
}
