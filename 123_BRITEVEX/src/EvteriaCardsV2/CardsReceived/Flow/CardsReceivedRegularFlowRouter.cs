/*
 * Presents a batch of cards-received messages one after another and completes when done.
 * OnInitialize completes at once when there are no messages; otherwise it starts a chain of
 * loading, then display, then Complete, and returns without waiting for it. Loading shows a
 * loading presenter only when some message needs assets, and a false result completes the router
 * early. Each message then goes either to the completion router or to the regular presenter, and
 * the loop stops as soon as the router is completed.
 */
using System.Linq;
using System.Threading.Tasks;
using Core;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.CardsReceived.Flow.Interactor;
using BRITEVEX.SlotoCardsV2.CardsReceived.Presenter;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Completion.Router;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Presenter;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Flow
{
    internal class CardsReceivedRegularFlowRouter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CardsReceivedRegularFlowRouter));

        public class Parameters
        {
            public Parameters(CardsReceivedEventArgs[] messages)
            {
                Messages = messages;
            }

            public CardsReceivedEventArgs[] Messages { get; }
        }

        private readonly Parameters _parameters;
        private readonly ICardsReceivedRegularFlowInteractor _interactor;

        public CardsReceivedRegularFlowRouter(Parameters parameters, ICardsReceivedRegularFlowInteractor interactor)
        {
            _parameters = parameters;
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            // A null Parameters object, a null array and an empty array are all handled as missing
            // messages.
            var messages = _parameters?.Messages;
            if (messages == null || !messages.Any())
            {
                Log.Warn("Missing cards messages");
                Complete();
                return Task.FromResult(Unit.Nothing);
            }

            // Loading must finish before any message is shown; the Catch logs and swallows failures so
            // Complete always runs at the end.
            Observable.FromAsync(() => Loading(messages))
                .Then(x => ProcessReceivedCards(messages), DisposeToken)
                .Catch(ex => { Log.Warn("Failed to show received cards messages: " + ex); }, Unit.Nothing, DisposeToken)
                .Then(Complete, DisposeToken);
            // This returns before the chain finishes, so initialization never waits for the
            // messages to be shown.
            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }

        private async Task<Unit> Loading(CardsReceivedEventArgs[] messages)
        {
            // Note: Show loading, because data not loaded yet. 
            var shouldLoadCardsReceivedAssets = _interactor.ShouldLoadCardsReceivedAssets(messages);
            // For example, when every message is SHINY_WAND or SHINY_REGULAR_RECOMPENSE, there are
            // no assets to load and display starts right away.
            if (!shouldLoadCardsReceivedAssets)
            {
                Log.Info("Skip assets loading because of Completions only.");
                return Unit.Nothing;
            }

            // When the loading presenter reports false, the router completes, and
            // ProcessReceivedCards then returns at its first Completed check without showing
            // anything.
            if (!await AddChild<CardsReceivedLoadingPresenter>().ObserveWithResult())
                Complete();

            return Unit.Nothing;
        }

        private async Task<Unit> ProcessReceivedCards(CardsReceivedEventArgs[] messages)
        {
            // Messages are shown in array order, and each child is awaited until it finishes
            // before the next one starts.
            foreach (var eventArgs in messages)
            {
                if (Completed)
                    return Unit.Nothing;

                if (_interactor.ShouldShowCompletionsOnly(eventArgs))
                {
                    await ShowCompletionsOnly(eventArgs);
                }
                else
                {
                    await ShowRegularCardsRecevied(eventArgs);
                }

                // Checking again after each child lets a Complete during that child's display stop
                // the remaining messages.
                if (Completed)
                    return Unit.Nothing;
            }

            return Unit.Nothing;
        }

        private async Task<Unit> ShowRegularCardsRecevied(CardsReceivedEventArgs message)
        {
            Log.Info("ShowRegularCardsRecevied");

            var parameters = new CardsReceivedPresenter.Parameters(message);
            await AddChild<CardsReceivedPresenter, CardsReceivedPresenter.Parameters>(parameters)
                .Observe();

            return Unit.Nothing;
        }

        private async Task<Unit> ShowCompletionsOnly(CardsReceivedEventArgs message)
        {
            Log.Info("ShowCompletionsOnly");
            var parameters = new CardsReceivedCompletionRouter.Parameters(message);
            await AddChild<CardsReceivedCompletionRouter, CardsReceivedCompletionRouter.Parameters>(parameters)
                .Observe();

            return Unit.Nothing;
        }
    }
}
