/*
 * Waits for the interactor to initialize, then listens for its cards-received trigger. Each firing
 * runs a CardsReceivedFlowRouter child with the trigger type, either at once or after the
 * interactor's delayed task says the flow should be shown. Balance.ReleaseAll runs after each flow
 * finishes, on any error before the error presenter is added, and on dispose, so the release
 * happens on every exit path.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Interactor;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Restoring.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.Viper.Extensions.GuardedOverlay;
using XLog;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Presenter
{
    public class CardsReceivedFacadePresenter : PresenterBase
    {
        private readonly ICardsReceivedFacadeInteractor _interactor;
        private readonly IBalanceProvider _balanceProvider;

        public CardsReceivedFacadePresenter(ICardsReceivedFacadeInteractor interactor, IBalanceProvider balanceProvider)
        {
            _interactor = interactor;
            _balanceProvider = balanceProvider;
        }

        protected override async Task OnInitialize()
        {
            await _interactor.Initialize(DisposeToken);

            // If the presenter completed while initialization was awaited, it never subscribes, so
            // the trigger handler cannot run after completion.
            if (Completed)
            {
                return;
            }

            Subscribe();
        }

        protected override void OnDispose()
        {
            _balanceProvider.Balance.ReleaseAll();
            // Unsubscribing on dispose stops later trigger firings from starting flows on a
            // disposed presenter.
            Unsubscribe();
        }

        private void OnShowCardReceive(string triggerType)
        {
            // On the delayed path the task's bool result decides whether the flow runs at all; a
            // false result silently drops this trigger.
            if (_interactor.ShouldBeShownDelayed())
            {
                var delayedTask = _interactor.GetDelayedTask();

                Observable.FromAsync(() => delayedTask)
                    .Then(shouldBeShown =>
                          {
                              if (shouldBeShown)
                              {
                                  // The flow started inside the callback gets its own Catch
                                  // because it is not chained to the outer observable, whose Catch
                                  // covers only the delayed task.
                                  Observable.FromAsync(() => OnShowCardReceivedHandler(triggerType)).Catch(OnErrorHandling, Unit.Nothing, DisposeToken);
                              }
                          }, DisposeToken)
                    .Catch(OnErrorHandling, Unit.Nothing, DisposeToken);

                return;
            }

            Observable.FromAsync(() => OnShowCardReceivedHandler(triggerType)).Catch(OnErrorHandling, Unit.Nothing, DisposeToken);
        }

        private async Task<Unit> OnShowCardReceivedHandler(string triggerType)
        {
            var parameters = new CardsReceivedFlowRouter.Parameters(triggerType);
            // The release waits until the router child has completed the whole flow.
            await AddChild<CardsReceivedFlowRouter, CardsReceivedFlowRouter.Parameters>(parameters).Observe();
            _balanceProvider.Balance.ReleaseAll();
            return Unit.Nothing;
        }

        private void Subscribe()
        {
            _interactor.CardsReceivedTriggerFired += OnShowCardReceive;
        }

        private void Unsubscribe()
        {
            _interactor.CardsReceivedTriggerFired -= OnShowCardReceive;
        }

        private void OnErrorHandling(Exception ex)
        {
            _balanceProvider.Balance.ReleaseAll();
            AddChild<ErrorPresenter, Exception>(ex);
        }
    }
}
