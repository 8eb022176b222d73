/*
 * Runs the triggers button of the bottom panel and opens the triggers screen as a child presenter.
 * GoToTriggersFlow starts on a click, or on an ArenaShown event when the interactor's
 * OpenTriggersOnInit is true. It logs analytics, unsubscribes, awaits the child triggers presenter
 * and, unless this presenter has completed, refreshes the buttons and resubscribes. Failures go to
 * an error presenter, and then this presenter completes. Unlike the buy panel, it does not listen
 * for PaymentDone.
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
using BRITEVEX.XHunt.Triggers.Presenter;

namespace BRITEVEX.XHunt.BottomPanel.Presenter
{
    internal class XHuntBottomPanelTriggersPresenter : PresenterBase
    {
        private readonly IXHuntBottomPanelTriggersView _view;
        private readonly IXHuntBottomPanelTriggersInteractor _interactor;
        private readonly IViewContext _viewContext;
        private readonly IXHuntArenaAnalytics _arenaAnalytics;
        private readonly IXHuntArenaEventAggregator _arenaEventAggregator;

        public XHuntBottomPanelTriggersPresenter(
            IXHuntBottomPanelTriggersView view,
            IXHuntBottomPanelTriggersInteractor interactor,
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

        private void OnGoToTriggersClicked()
        {
            Observable
                .FromAsync(GoToTriggersFlow)
                .Catch(OnException, DisposeToken);
        }

        private async Task<Unit> GoToTriggersFlow()
        {
            _arenaAnalytics.LogXHuntArenaClick("arena-triggers");

            // Removing handlers first keeps a second triggers presenter from opening while the
            // first is still showing.
            Unsubscribe();

            await AddChild<XHuntTriggersPresenter>(c =>
            {
                var viewContext = _viewContext.CreateChild();
                c.RegisterInstance(viewContext).As<IViewContext>();
            }).Observe();
            
            // A completed presenter must not update its view or resubscribe, so the flow ends
            // here.
            if (Completed)
                return Unit.Nothing;
                
            // Same rule as the buy panel: the first flag is true only when there is no pass and
            // the payment screen is enabled.
            var hasPass = !_interactor.HasPass && _interactor.ShowPaymentScreen;
            _view.SetButtonsState(hasPass, _interactor.ShowTriggerScreen);
            Subscribe();
            
            return Unit.Nothing;
        }

        private void OnArenaShown()
        {
            if (_interactor.OpenTriggersOnInit)
            {
                Observable
                    .FromAsync(GoToTriggersFlow)
                    .Catch(OnException, DisposeToken);
            }
        }

        private void InitializeView()
        {
            // The triggers background is set only when the config enables the trigger screen;
            // otherwise no image is given to the view.
            if (_interactor.ShowTriggerScreen)
            {
                _view.SetTriggersBg(_interactor.TriggerButtonIcon);
            }
        }

        /// <summary>
        /// ArenaShown can open the triggers screen without any click when OpenTriggersOnInit is
        /// true.
        /// </summary>
        private void Subscribe()
        {
            _arenaEventAggregator.ArenaShown.Subscribe(OnArenaShown);
            _view.GoToTriggersClicked += OnGoToTriggersClicked;
        }
        
        private void Unsubscribe()
        {
            _arenaEventAggregator.ArenaShown.Unsubscribe(OnArenaShown);
            _view.GoToTriggersClicked -= OnGoToTriggersClicked;
        }
        
        private Task<Unit> OnException(Exception ex)
        {
            return AddChild<ErrorPresenter, Exception>(ex)
                .Observe()
                .Then(Complete, DisposeToken);
        }
    }
}
