/*
 * Watches dash-points updates and opens the Dashes arena on its rewards tab when the points total
 * crosses at least one milestone threshold. It first waits for the machine spin and then for any
 * collect flow to finish. OnStart fetches the current state first, so _currentPoints holds a
 * baseline before any update is handled. Each update runs through a one-slot semaphore, so
 * handlers execute one at a time and every comparison uses the points cached by the previous
 * handler.
 */
using System.Linq;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.Semaphore;
using XLog;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.DashPoints.API.Service;
using BRITEVEX.Dashes.Bar.Contracts;
using BRITEVEX.Dashes.Common.Sync;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Nito.AsyncEx;

namespace BRITEVEX.Dashes.Bar.Controller
{
    public class DashesBarMilestoneReachedController : ControllerBase
    {
        private const int RewardsTabDeepLink = 2;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DashesBarMilestoneReachedController));

        private readonly IDashPointsService _barService;
        private readonly IEventBusPublisher _busPublisher;
        private readonly IDashesSyncContextProvider _syncContextProvider;
        private readonly AsyncSemaphore _semaphore;

        /// <summary>
        /// Points total seen at the last handled update; it is the lower bound of the crossing
        /// check.
        /// </summary>
        private int _currentPoints;

        public DashesBarMilestoneReachedController(IDashPointsService barService, IEventBusPublisher busPublisher,
            IDashesSyncContextProvider syncContextProvider)
        {
            _barService = barService;
            _busPublisher = busPublisher;
            _syncContextProvider = syncContextProvider;

            _semaphore = new AsyncSemaphore(1);
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // The update subscription is made inside the continuation, after the initial model has
            // been cached.
            _barService
                .GetData(StopToken, string.Empty)
                .Then(SubscribeHandler, StopToken);
        }

        private void SubscribeHandler(DashPointsStateModel model)
        {
            CacheCurrentState(model);
            _barService.DashesBarModelUpdated += OnDashesBarModelUpdated;
        }

        private void CacheCurrentState(DashPointsStateModel model)
        {
            _currentPoints = model.CurrentPoints;
        }

        private void OnDashesBarModelUpdated()
        {
            _semaphore.ExecuteConcurrently(TryHandleReachedMilestone, StopToken);
        }

        private async Task TryHandleReachedMilestone()
        {
            var model = _barService.DashPointsStateModel;

            // A milestone counts as reached when its PointsNeeded is above the cached total and at
            // or below the new one. Example: cached 90, new 120, milestone at 100 gives 100 > 90
            // and 100 <= 120, so the arena opens; milestones at 90 or 150 do not count.
            var isMilestoneReached =
                model.Milestones.Count(item => item.PointsNeeded > _currentPoints && 
                                               item.PointsNeeded <= model.CurrentPoints) > 0
                && _currentPoints < model.CurrentPoints;

            if (isMilestoneReached)
            {
                Log.Info("Milestone reached, waiting for spin to end");
                // Waits for the spin sync, then the collect sync, and only then publishes the open
                // request.
                await _syncContextProvider.Wait(DashesSyncType.SpinInMachine, StopToken)
                    .Then(() => _syncContextProvider.Wait(DashesSyncType.Collect, StopToken), StopToken)
                    .Then(_ => OpenArena(), StopToken);
            }

            // The baseline is updated whether or not a milestone was reached, so the same crossing
            // is not handled twice.
            CacheCurrentState(model);
        }

        private Task OpenArena()
        {
            Log.Info("Milestone reached, opening arena");

            // RewardsTabDeepLink is sent as the Deeplink of the open request.
            var dto = new OpenDashesArenaDto { Deeplink = RewardsTabDeepLink };

            return _busPublisher.PublishRequestWithoutResponseSafe(Common.Constants.SubFeatureContextName,
                Common.Constants.OpenDashesMessageName,
                dto, StopToken);
        }

        protected override void OnStop()
        {
            // Only the model subscription is removed here; a handler already queued on the
            // semaphore still runs under StopToken.
            _barService.DashesBarModelUpdated -= OnDashesBarModelUpdated;
        }

        protected override void OnDispose()
        {
        }
    }
}
