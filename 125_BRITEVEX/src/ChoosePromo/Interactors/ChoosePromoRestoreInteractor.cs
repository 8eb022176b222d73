/*
 * Waits for the first "InAppsShown" event on the "InApps" topic, then fetches the polls assigned
 * to the user. It raises ChoosePromoRestored with one parameter set per poll. The flow disposes
 * its own subscription when it starts, so it runs at most once per instance, and Dispose removes
 * the subscription if the event never came. An AppException from the request is logged, and then
 * the event is not raised.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core;
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using SF.Common;
using BRITEVEX.ChoosePromo.API;
using BRITEVEX.ChoosePromo.API.Api;
using BRITEVEX.ChoosePromo.API.Dto;
using Monosyne.Threading;
using Observable = SF.Common.Observable;
using XLog;

namespace BRITEVEX.ChoosePromo.Interactors
{
    public class ChoosePromoRestoreInteractor : IChoosePromoRestoreInteractor, IDisposable
    {
        private static readonly Logger Log = XLog.LogManager.Default.GetLogger("ChoosePromoRestoreInteractor");

        private readonly IChoosePromoApi _choosePromoApi;
        private readonly TaskScheduler _scheduler;

        /// <summary>
        /// Defaults to an empty delegate, so SendNotification can invoke it with no null check.
        /// </summary>
        public event Action<ChoosePromoParams[]> ChoosePromoRestored = delegate { };

        private readonly IDisposable _restoreSubscription;

        public ChoosePromoRestoreInteractor(IEventBusSubscriber eventBusSubscriber, IChoosePromoApi choosePromoApi, IThreadEnvironment threadEnvironment)
        {
            _choosePromoApi = choosePromoApi;
            _scheduler = threadEnvironment.TaskScheduler;
            _restoreSubscription = eventBusSubscriber.SubscribeSimple("InApps", "InAppsShown", RunRestoringFlow);
        }

        private void RunRestoringFlow()
        {
            // Unsubscribes first, so later "InAppsShown" events do not start another request.
            _restoreSubscription.Dispose();

            // The chain is not awaited, and it uses CancellationToken.None, so Dispose does not
            // stop a request already in flight.
            Observable.FromAsync(GetAssignedPromos)
                .Then(ParseData, CancellationToken.None, _scheduler)
                .Then(SendNotification, CancellationToken.None, _scheduler)
                .Catch<AppException>(OnRequestError, CancellationToken.None, _scheduler);
        }

        private Task<PollConfigDto[]> GetAssignedPromos()
        {
            return _choosePromoApi.GetAssigned();
        }

        private Task<ChoosePromoParams[]> ParseData(PollConfigDto[] dtos)
        {
            // Each poll keeps its order and gets SourceId -1 with SourceType UserAssigned. An
            // empty poll array still raises the event with an empty array.
            return Task.FromResult(dtos.Select(p => new ChoosePromoParams
            {
                PollId = p.id,
                SourceId = -1,
                SourceType = ChoosePromoSourceType.UserAssigned
            }).ToArray());
        }

        private Task SendNotification(ChoosePromoParams[] parameters)
        {
            ChoosePromoRestored(parameters);
            return TaskUtils.CompletedTask;
        }

        private void OnRequestError(AppException exception)
        {
            Log.Error("Choose promo restoring. Failed to retrieve assigned promotions", exception);
        }

        public void Dispose()
        {
            // Removes the subscription when the instance is disposed before "InAppsShown" ever
            // arrived.
            _restoreSubscription.Dispose();
        }
    }
}
