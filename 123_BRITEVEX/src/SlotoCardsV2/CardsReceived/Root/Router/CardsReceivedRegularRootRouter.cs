/*
 * Drains the queued regular cards-received events and hands them all at once to a
 * CardsReceivedRegularFlowRouter child. With nothing queued it completes at once. Otherwise it
 * dequeues every stored event, waits for the flow router to finish, and then completes.
 */
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.CardsReceived.Flow;
using BRITEVEX.SlotoCardsV2.CardsReceived.Root.Interactor;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Root.Router
{
    internal class CardsReceivedRegularRootRouter : PresenterBase
    {
        readonly ICardsReceivedRegularRootInteractor _interactor;
        static readonly Logger Log = LogManager.Default.GetLogger(nameof(CardsReceivedRegularRootRouter));

        public CardsReceivedRegularRootRouter(ICardsReceivedRegularRootInteractor interactor)
        {
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            var hasCard = VerifyReceivedCards();
            if (!hasCard)
            {
                Complete();
                return Task.FromResult(Unit.Nothing);
            }

            // Failures are logged and swallowed so Complete still runs afterwards; otherwise the router would
            // never finish after an error.
            Observable.FromAsync(ProcessReceivedCards)
                .Catch(ex => { Log.Error($"Failed to process received cards messages: {ex}"); }, Unit.Nothing, DisposeToken)
                .Then(Complete, DisposeToken);
            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// Checked before anything is dequeued, so an empty queue never starts the async chain.
        /// </summary>
        bool VerifyReceivedCards()
        {
            return _interactor.HasReceivedCards;
        }

        async Task<Unit> ProcessReceivedCards()
        {
            // The queue can still come back empty here, for example if it was drained after the
            // check. That case is logged and ends processing without starting the flow router, and
            // the router then completes through the chain.
            var eventArgs = _interactor.DequeueReceivedCards();
            if (eventArgs == null || eventArgs.Length == 0)
            {
                Log.Warn("Missing cards messages");
                return Unit.Nothing;
            }

            var parameters = new CardsReceivedRegularFlowRouter.Parameters(eventArgs);
            await AddChild<CardsReceivedRegularFlowRouter, CardsReceivedRegularFlowRouter.Parameters>(parameters).Observe();
            return Unit.Nothing;
        }



    }
}
