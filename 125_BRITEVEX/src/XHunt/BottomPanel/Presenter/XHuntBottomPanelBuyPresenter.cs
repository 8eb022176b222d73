/*
 * Runs the activate button of the bottom panel and opens the payment flow as a child presenter.
 * GoToPassFlow starts on a click, or on an ArenaShown event when the interactor says payment
 * should open on init. It unsubscribes from all events, awaits the child payment presenter, and
 * then, unless this presenter has completed meanwhile, refreshes the button state and
 * resubscribes. PaymentDone events refresh the button state directly. Exceptions from the flow go
 * to an error presenter, after which this presenter completes.
 */
using System;
using Autofac;
using Core.Utils;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using System.Threading.Tasks;
using BRITEVEX.XHunt.Arena.Analytics;
using BRITEVEX.XHunt.Arena.Interactor;
using BRITEVEX.XHunt.BottomPanel.Interactor;
using BRITEVEX.XHunt.BottomPanel.View;
using BRITEVEX.XHunt.Payments.Presenter;

namespace BRITEVEX.XHunt.BottomPanel.Presenter
{
    internal class XHuntBottomPanelBuyPresenter : PresenterBase
    {
        private readonly IXHuntBottomPanelBuyView _view;
        private readonly IXHuntBottomPanelBuyInteractor _interactor;
        private readonly IViewContext _viewContext;
        private readonly IXHuntArenaAnalytics _arenaAnalytics;
        private readonly IXHuntArenaEventAggregator _arenaEventAggregator;

        public XHuntBottomPanelBuyPresenter(
            IXHuntBottomPanelBuyView view,
            IXHuntBottomPanelBuyInteractor interactor,
            IViewContext viewContext,
            IXHuntArenaAnalytics arenaAnalytics,
            IXHuntArenaEventAggregator arenaEventAggregator)
        {
            _view = view;
            _interactor = interactor;
            _viewContext = viewContext;
            _arenaAnalytics = arenaAnalytics;
            _arenaEventAggregator = arenaEventAggregator;
        }

        protected override Task OnInitialize()
        {
            InitializeView();
            Subscribe();
            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }

        private void OnBuySlotoPassClicked()
        {
            Observable
                .FromAsync(GoToPassFlow)
                .Catch(OnException, DisposeToken);
        }

        private async Task<Unit> GoToPassFlow()
        {
            _arenaAnalytics.LogXHuntArenaClick("arena-activate");
            // Removing every handler before awaiting the child keeps repeated clicks or ArenaShown
            // events from opening a second payment presenter while one is open.
            Unsubscribe();

            // The child gets its own view context, created from this presenter's one and
            // registered in the child's container as IViewContext.
            await AddChild<XHuntPaymentPresenter>(c =>
            {
                var viewContext = _viewContext.CreateChild();
                c.RegisterInstance(viewContext).As<IViewContext>();    
            }).Observe();
            
            // A completed presenter returns here without touching the view or resubscribing.
            if (Completed)
                return Unit.Nothing;

            // The first flag is true only when the user has no pass and the config allows the
            // payment screen: HasPass false with ShowPaymentScreen true gives true, and HasPass
            // true gives false.
            var hasPass = !_interactor.HasPass && _interactor.ShowPaymentScreen;
            _view.SetButtonsState(hasPass, _interactor.ShowTriggerScreen);
            Subscribe();
            
            return Unit.Nothing;
        }

        private void OnArenaShown()
        {
            if (_interactor.OpenPaymentOnInit)
            {
                Observable
                    .FromAsync(GoToPassFlow)
                    .Catch(OnException, DisposeToken);
            }
        }

        /// <summary>
        /// Applies the same button-state rule as the end of GoToPassFlow, without opening anything.
        /// </summary>
        private void OnPaymentDone()
        {
            var hasPass = !_interactor.HasPass && _interactor.ShowPaymentScreen;
            _view.SetButtonsState(hasPass, _interactor.ShowTriggerScreen);
        }

        private void InitializeView()
        {
            _view.SetActivateBg(_interactor.ActivateButtonIcon);
            _view.SetActivateText(_interactor.ActivateButtonTextIcon);
        }

        private void Subscribe()
        {
            _arenaEventAggregator.PaymentDone.Subscribe(OnPaymentDone);
            _arenaEventAggregator.ArenaShown.Subscribe(OnArenaShown);
            _view.BuySlotoPassClicked += OnBuySlotoPassClicked;
        }
        
        private void Unsubscribe()
        {
            _arenaEventAggregator.ArenaShown.Unsubscribe(OnArenaShown);
            _view.BuySlotoPassClicked -= OnBuySlotoPassClicked;
            _arenaEventAggregator.PaymentDone.Unsubscribe(OnPaymentDone);
        }

        /// <summary>
        /// Shows the exception in a child ErrorPresenter and completes this presenter once that
        /// child's observation finishes.
        /// </summary>
        private Task<Unit> OnException(Exception ex)
        {
            return AddChild<ErrorPresenter, Exception>(ex)
                .Observe()
                .Then(Complete, DisposeToken);
        }
    }
}
