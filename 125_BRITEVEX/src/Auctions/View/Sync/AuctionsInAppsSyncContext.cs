/*
 * Waits until login in-app offers have been shown. Wait installs a fresh completion source and
 * asks the InApps topic how many login in-apps are waiting to show. If the amount is above zero,
 * it chains WaitForInApps through ThenIf, and the InAppsShown event completes that source. Dispose
 * unsubscribes and completes the current source so that a pending Wait can finish.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using EventBus.Request.Exceptions;
using JetBrains.Annotations;
using Monosyne;
using SF.Common;
using XLog;

namespace BRITEVEX.Auctions.View.Sync
{
    [UsedImplicitly]
    public class AuctionsInAppsSyncContext : IAuctionsSyncContext
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("AuctionsInAppsSyncContext");

        private readonly IEventBusService _eventBusService;
        private readonly IDisposable _subscription;
        /// <summary>
        /// Created already set up so that Dispose before any Wait has one to complete; each Wait
        /// replaces it with a fresh one before it asks, so a result during the request is not lost.
        /// </summary>
        private TaskCompletionSource<Unit> _tcs = new TaskCompletionSource<Unit>();

        public AuctionsInAppsSyncContext(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
            _subscription = _eventBusService
                .SubscribeSimple("InApps", "InAppsShown", OnLoginInAppsShown);
        }

        private void OnLoginInAppsShown()
        {
            // TrySetResult ignores calls after the first, so repeated InAppsShown events do not
            // throw.
            _tcs.TrySetResult(Unit.Nothing);
        }

        public AuctionsSyncType SyncType => AuctionsSyncType.InApps;

        public async Task<Unit> Wait(CancellationToken token)
        {
            _tcs = new TaskCompletionSource<Unit>();
            // Only EventBusNoSubscribersException is caught. When nobody answers on the InApps
            // topic, the error is logged and Wait returns instead of blocking; any other
            // exception, cancellation included, reaches the caller.
            try
            {
                await _eventBusService.PublishRequest<Contracts.LoginInAppsWaitingToShowInfo>("InApps", "GetLoginInAppsWaitingToShowAmount", null, token)
                    .Task.ThenIf(HasAnyInApps, WaitForInApps, token: token);
            }
            catch (EventBusNoSubscribersException)
            {
                Log.Error("Failed to get login InApps amount");
            }

            return Unit.Nothing;
        }

        private Task<Unit> WaitForInApps()
        {
            return _tcs.Task;
        }

        private bool HasAnyInApps(Contracts.LoginInAppsWaitingToShowInfo inAppsInfo)
        {
            // An amount of zero or less skips the wait, so Wait returns as soon as the reply
            // arrives.
            return inAppsInfo.Amount > 0;
        }

        public void Dispose()
        {
            _subscription.Dispose();
            _tcs.TrySetResult(Unit.Nothing);
        }
    }
}
