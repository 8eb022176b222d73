/*
 * Handles one received-cards message from start to finish. Initialization first checks that a
 * message exists and that it is not a shiny trigger, then starts an async chain. The chain asks
 * the interactor for the affected cards, runs a CardsReceivedPopupPresenter child and waits for
 * its close result. It then runs a CardsReceivedResultPresenter child with that result, the event
 * args and the ace challenge flow flag set to true. The presenter completes when the chain ends.
 * An exception instead opens an error presenter, and completion follows it.
 */
using Unit = Monosyne.Unit;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.SlotoCardsV2.CardsReceived.Analytics;
using BRITEVEX.SlotoCardsV2.CardsReceived.Interactor;
using BRITEVEX.SlotoCardsV2.CardsReceived.View;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using XLog;
using static Core.Utils.TaskUtils;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Presenter
{
    internal class CardsReceivedPresenter : PresenterBase
    {
        readonly Parameters _parameters;
        readonly ICardsReceivedInteractor _interactor;
        static readonly Logger Log = LogManager.Default.GetLogger(nameof(CardsReceivedPresenter));

        public CardsReceivedPresenter(Parameters parameters, ICardsReceivedInteractor interactor)
        {
            _parameters = parameters;
            _interactor = interactor;
        }

        public class Parameters
        {
            public Parameters(CardsReceivedEventArgs message)
            {
                Message = message;
            }

            public CardsReceivedEventArgs Message { get; }
        }


        protected override Task OnInitialize()
        {
            // A null parameters object and a null message both log a warning and complete at once,
            // so a bad message never leaves this presenter pending.
            if (_parameters?.Message == null)
            {
                Log.Warn("Missing cards message");
                Complete();
                return CompletedTask;
            }

            // Shiny-trigger messages are ignored and this presenter completes at once for them.
            if (_parameters.Message.TriggerType == "COLLECTIBLES_SHINY")
            {
                Complete();
                return CompletedTask;
            }

            Observable.FromAsync(() => ProcessReceivedCards(_parameters.Message))
                .Then(Complete, DisposeToken)
                .Catch(OnProcessCardsReceivedException, Unit.Nothing, DisposeToken);
            return CompletedTask;
        }

        protected override void OnDispose()
        {
        }


        /// <summary>
        /// If the presenter completed while the affected cards were loading, no popup is opened and
        /// None is returned.
        /// </summary>
        async Task<CardsReceivedPopupViewResult> HandleCardReceive(CardsReceivedEventArgs eventArgs)
        {
            var affectedCards = await _interactor.GetAffectedCards(eventArgs);
            if (Completed)
            {
                return CardsReceivedPopupViewResult.None;
            }

            var parameters = new CardsReceivedPopupPresenterParameters(eventArgs, affectedCards);
            var closeResult =
                await AddChild<CardsReceivedPopupPresenter, CardsReceivedPopupPresenterParameters>(parameters)
                    .ObserveWithResult();

            return closeResult;
        }

        /// <summary>
        /// Returning early after completion skips the result presenter. Otherwise the result
        /// presenter always runs, even when the popup's result is None.
        /// </summary>
        async Task<Unit> ProcessReceivedCards(CardsReceivedEventArgs eventArgs)
        {
            var closeResult = await HandleCardReceive(eventArgs);
            if (Completed)
            {
                return Unit.Nothing;
            }
            var parameters = new CardsReceivedResultPresenter.Parameters()
            {
                CloseResult = closeResult,
                EventArgs = eventArgs,
                HasAceChallengeFlow = true
            };

            await AddChild<CardsReceivedResultPresenter, CardsReceivedResultPresenter.Parameters>(parameters).Observe();

            return Unit.Nothing;
        }

        /// <summary>
        /// After the error presenter finishes, this presenter completes with no result of its own.
        /// </summary>
        void OnProcessCardsReceivedException(System.Exception e)
        {
            AddChild<ErrorPresenter, System.Exception>(e).Observe()
                .Then(() => { Complete(); }, DisposeToken);
        }
    }
}
