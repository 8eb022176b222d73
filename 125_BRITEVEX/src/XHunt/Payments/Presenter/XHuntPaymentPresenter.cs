/*
 * Top-level coordinator of the pass payment feature. It runs the loading presenter, then either
 * marks the pass as bought, opens the purchase popup or shows an error, and finally completes. If
 * the pass is already purchased or a purchase succeeds, the same state update runs: the chase
 * state is flagged as having the pass, the arena event is raised and a bus message is published.
 * An exception anywhere in the chain shows an error before completing.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Logging;
using SF.Common;
using SF.Common.View;
using SF.UI;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Arena.Interactor;
using BRITEVEX.XHunt.Arena.View;
using BRITEVEX.XHunt.Common.Storage;
using BRITEVEX.XHunt.Payments.Commands;
using BRITEVEX.XHunt.Payments.Interactor;
using BRITEVEX.XHunt.Payments.View;

namespace BRITEVEX.XHunt.Payments.Presenter
{
    public class XHuntPaymentPresenter : Viper.PresenterBase
    {
        private readonly IOverlay _overlay;
        private readonly IEventBusService _busService;
        private readonly IXHuntStateStorage _stateStorage;
        private readonly IXHuntContext _context;
        private readonly IXHuntArenaEventAggregator _arenaEventAggregator;

        public XHuntPaymentPresenter(IOverlay overlay,
            IEventBusService busService,
            IXHuntStateStorage stateStorage,
            IXHuntContext context,
            IXHuntArenaEventAggregator arenaEventAggregator)
        {
            _overlay = overlay;
            _busService = busService;
            _stateStorage = stateStorage;
            _context = context;
            _arenaEventAggregator = arenaEventAggregator;
        }
        protected override Task OnInitialize()
        {
            Observable.FromAsync(Load).Then(OnLoaded, DisposeToken)
                .Then(_ => Complete(), DisposeToken)
                .Catch(OnException, DisposeToken);

            return CompletedTask;
        }

        protected override void OnDispose()
        {
        }
 
        private Task<XHuntPaymentLoadingResult> Load()
        {
            return AddChild<XHuntPaymentLoadingPresenter>().ObserveWithResult();
        }

        private async Task<Unit> OnLoaded(XHuntPaymentLoadingResult loadingResult)
        {
            // AlreadyPurchased is checked before Loaded because the loading interactor reports
            // Loaded as false whenever the pass is already owned.
            if (loadingResult.AlreadyPurchased)
            {
                UpdatePurchasedState();
                return Unit.Nothing;
            }
            
            // Loaded being false without AlreadyPurchased covers both a failed load and the
            // exception the loading presenter caught.
            if (loadingResult.Loaded)
            {
                var purchaseResult = await AddChild<XHuntPaymentPopupPresenter>().ObserveWithResult();
                if (purchaseResult == XHuntPaymentResult.Bought)
                {
                    UpdatePurchasedState();
                }
            }
            else
            {
                await AddChild<ErrorPresenter>().Observe();
            }
            
            return Unit.Nothing;
        }

        private void UpdatePurchasedState()
        {
            // The flag is set in stored chase state before listeners are notified, so any handler
            // of the event or bus message that reads storage already sees HasPass as true.
            _stateStorage.GetChaseState(_context.ChaseId).HasPass = true;
            _arenaEventAggregator.PaymentDone.Raise();
            _busService.PublishSimple("BRITEVEX.XHunt", "PassPurchased");
        }
        
        private Task<Unit> OnException(Exception ex)
        {
            // After the error presenter closes, this presenter completes.
            return AddChild<ErrorPresenter, Exception>(ex).Observe().Then(Complete, DisposeToken);
        }        
    }
}
