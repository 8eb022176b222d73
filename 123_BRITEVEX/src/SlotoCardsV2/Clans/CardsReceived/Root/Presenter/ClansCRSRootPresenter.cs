/*
 * Drives the clan cards-received flow as a presenter that completes with true on success and with
 * false after an error. When no cards are accumulated it completes at once. Otherwise it resets
 * the triggers and runs ProcessCardsReceived in the background. That method shows a loading child,
 * dequeues composite args and, for each one, loads card states and the current clan before showing
 * the clan popup and a result presenter. It then runs the merged ace challenge per album. Errors
 * set _errorHandled, show ErrorPresenter and complete with false. After each await, a Completed
 * check stops the work once the presenter has finished.
 */
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Core.Utils;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.AceChallenge.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.CardsReceived.View;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Presenter;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Common.Analytics;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Root.Interactor;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using XLog;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Root.Presenter
{
    internal class ClansCRSRootPresenter : PresenterBase<bool>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansCRSRootPresenter));
        private readonly IClansCRSRootInteractor _interactor;
        private readonly IClansCardsReceivedAnalytics _analytics;
        private readonly Parameters _parameters;
        /// <summary>
        /// This flag is set as soon as an error is routed to ErrorPresenter. It stops the remaining
        /// steps and keeps the success path from calling Complete(true), because OnErrorHandling
        /// completes with false itself.
        /// </summary>
        private bool _errorHandled;

        public ClansCRSRootPresenter(IClansCRSRootInteractor interactor, IClansCardsReceivedAnalytics analytics, Parameters parameters)
        {
            _interactor = interactor;
            _analytics = analytics;
            _parameters = parameters;
        }

        protected override Task OnInitialize()
        {
            if (!_interactor.HasReceivedCards())
            {
                Log.Info($"Clans CRS has been triggered by {_parameters.TriggerSource} trigger with 0 accumulated cards messages.");
                Complete(true);
                return TaskUtils.CompletedTask;
            }

            // The triggers are reset only on the path that will show cards, never on the early
            // empty exit.
            _interactor.ResetTriggers();

            // Then runs after ProcessCardsReceived returns and completes with true unless an error
            // was handled. Catch sends any exception from the whole flow to OnErrorHandling.
            Observable.FromAsync(ProcessCardsReceived)
                .Then(() => { if (!_errorHandled) Complete(true); }, DisposeToken)
                .Catch(OnErrorHandling, Unit.Nothing, DisposeToken);
            return TaskUtils.CompletedTask;
        }

        private async Task<Unit> ProcessCardsReceived()
        {
            // If the loading child returns false, or the presenter is already completed, the flow
            // stops before dequeuing, so the stored messages are kept.
            if (!await AddChild<CardsReceivedLoadingPresenter>().ObserveWithResult() || Completed)
            {
                return Unit.Nothing;
            }

            // ToArray fixes the composites once, so the same set is shown here and later passed to
            // MergedAceChallengeFlow.
            var eventArgsCollection = _interactor.DequeueEventArgs().ToArray();
            foreach (var eventArgs in eventArgsCollection)
            {
                Log.Info($"Clans CRS has been triggered by {_parameters.TriggerSource} trigger with {eventArgs.CompositeArgsCount} accumulated messages with {eventArgs.AffectedCardIds.Length} cards.");
                _analytics.CardsReceivedTriggerFired(_parameters.TriggerSource, eventArgs.CompositeArgsCount, eventArgs.AffectedCardIds.Length);

                var cardStateCollection = await _interactor.GetAffectedCards(eventArgs);
                // The clan is fetched again for every composite, which also refreshes the cached
                // clan info before that popup is shown.
                var clanId = await _interactor.GetCurrentClan();
                eventArgs.ClanId = clanId;

                if (Completed)
                {
                    return Unit.Nothing;
                }
                var cards=cardStateCollection.ToArray();
                await ShowPresenter(eventArgs, cards);
                // An error during a popup skips the remaining composites and the merged ace
                // challenge flow.
                if (_errorHandled)
                {
                    return Unit.Nothing;
                }
            }

            await MergedAceChallengeFlow(eventArgsCollection);
            return Unit.Nothing;
        }

        /// <summary>
        /// The flow runs only when the feature is enabled and walks each distinct album across all
        /// composites. For each album the config supports, it keeps the composites whose first
        /// affected album matches and then only those with the highest Iteration. It merges them
        /// and shows AceRouterPresenter once. For example, album 7 composites with iterations 1, 2
        /// and 2 merge only the two with iteration 2.
        /// </summary>
        private async Task<Unit> MergedAceChallengeFlow(CompositeCardsReceivedEventArgs[] eventArgsCollection)
        {
            if (!_interactor.MergedAceChallengeEnabled)
            {
                return Unit.Nothing;
            }

            var albumIds = eventArgsCollection.SelectMany(e => e.AffectedAlbums).Distinct().ToArray();
            foreach (var albumId in albumIds)
            {
                var canRunMergedAceChallenge = await _interactor.SupportsMergedAceChallenge(albumId);
                if (Completed)
                {
                    return Unit.Nothing;
                }

                if (!canRunMergedAceChallenge)
                {
                    continue;
                }

                // Only the first affected album of a composite is compared. An album that only
                // ever appears in a later position therefore matches nothing, and the length check
                // skips it.
                var sameAlbumEvents = eventArgsCollection.Where(e => e.AffectedAlbums.FirstOrDefault() == albumId).ToArray();
                if (sameAlbumEvents.Length == 0)
                {
                    continue;
                }

                // The iterations are sorted ascending, so Last gives the highest one.
                var sameAlbumIterations = sameAlbumEvents.Select(e => e.Iteration).Distinct().OrderBy(i => i).ToArray();
                var lastIteration = sameAlbumIterations.Last();

                var aceRouterParameters = new AceRouterPresenter.Parameters(CardsReceivedEventArgsUtils.MergeCardsReceivedEventArgs(sameAlbumEvents.Where(e =>e.Iteration==lastIteration).ToArray()), false);
                await AddChild<AceRouterPresenter, AceRouterPresenter.Parameters>(aceRouterParameters).Observe();

                if (Completed)
                {
                    return Unit.Nothing;
                }
            }

            return Unit.Nothing;
        }

        /// <summary>
        /// The popup's close result is passed to CardsReceivedResultPresenter with
        /// HasAceChallengeFlow false. The result presenter is skipped when the flow has completed
        /// or an error was handled.
        /// </summary>
        private async Task ShowPresenter(CompositeCardsReceivedEventArgs eventArgs,CardState[] cards)
        {
            var clansCrsParameters = new ClansCRSPresenterParam
            {
                CardStates = cards,
                EventArgs = eventArgs
            };

            // A popup error is routed to the error handler and yields None; the result step
            // runs only when no error was handled and the flow has not completed.
            var viewResult = await AddChild<ClansCRSPresenter, ClansCRSPresenterParam>(clansCrsParameters).ObserveWithResult().Catch(OnErrorHandling, CardsReceivedPopupViewResult.None, DisposeToken);
            
            if (Completed || _errorHandled)
            {
                return;
            }

            var crsResultParameters = new CardsReceivedResultPresenter.Parameters
            {
                CloseResult = viewResult,
                EventArgs = eventArgs,
                HasAceChallengeFlow = false,
            };

            await AddChild<CardsReceivedResultPresenter, CardsReceivedResultPresenter.Parameters>(crsResultParameters).Observe();
        }

        /// <summary>
        /// The flag is set before ErrorPresenter is added, so checks that run while it is open
        /// already see the error. The presenter completes with false only after ErrorPresenter
        /// closes.
        /// </summary>
        private void OnErrorHandling(System.Exception ex)
        {
            _errorHandled = true;
            AddChild<ErrorPresenter, System.Exception>(ex).Observe().Then(() => Complete(false), DisposeToken);
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// This holds the trigger source name, which the presenter uses only in log lines and
        /// analytics events.
        /// </summary>
        public class Parameters
        {
            public Parameters(string triggerSource)
            {
                TriggerSource = triggerSource;
            }

            public string TriggerSource { get; }
        }
    }
}
