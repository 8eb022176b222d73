/*
 * Loads a short summary of a chase, with its end time and step progress, and caches it in shared
 * storage, one load at a time per chase id. Each chase id gets its own one-slot async semaphore
 * kept in the storage, so concurrent calls for the same chase run in turn and later callers
 * usually find the cached value. Different chases load in parallel.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Nito.AsyncEx;
using SF.Common;
using SF.Common.Time;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Common.Service;
using BRITEVEX.XHunt.Common.Service.Dto;
using BRITEVEX.XHunt.Common.Storage;

namespace BRITEVEX.XHunt.Common.Command
{
    public class XHuntLoadChaseStateBriefCommand : IXHuntLoadChaseStateBriefCommand
    {
        private readonly IXHuntService _xHuntService;
        private readonly IXHuntChaseStateBriefStorageMutable _stateBriefStorage;
        private readonly IDateTimeService _timeService;

        public XHuntLoadChaseStateBriefCommand(
            IXHuntService xHuntService,
            IXHuntChaseStateBriefStorageMutable stateBriefStorage,
            IDateTimeService timeService)
        {
            _xHuntService = xHuntService;
            _stateBriefStorage = stateBriefStorage;
            _timeService = timeService;
        }

        public async Task<XHuntChaseStateBrief> Execute(string chaseId, bool forceUpdate, CancellationToken stopToken)
        {
            AsyncSemaphore semaphore;
            var acquired = false;
            // The lock guards only the creation of the per-chase semaphore, so two callers cannot
            // each create and store a different one.
            lock (_stateBriefStorage.Semaphores)
            {
                if (!_stateBriefStorage.Semaphores.TryGetValue(chaseId, out semaphore))
                {
                    semaphore = new AsyncSemaphore(1);
                    _stateBriefStorage.Semaphores[chaseId] = semaphore;
                }
            }
			
            try
            {
                // If stopToken cancels while waiting, the catch returns null and the finally skips
                // Release, because acquired is still false.
                await semaphore.ProperWaitAsync(stopToken);
                acquired = true;

                // The cached summary is returned unless forceUpdate is set.
                if (_stateBriefStorage.HasChaseDto(chaseId) && !forceUpdate)
                {
                    return _stateBriefStorage.GetChaseDto(chaseId);
                }

                XHuntChaseStateBrief state = null;

                XHuntChaseDto chase = await _xHuntService.GetChase(chaseId);
                if (chase != null)
                {
                    // Negative remaining time is clamped to zero: -500 ms gives an end date equal
                    // to now, while 90000 ms gives now plus 90 seconds.
                    var rtMs = Math.Max(0, chase.remainingTimeMs);
                    var endDate = _timeService.UtcNow() + TimeSpan.FromMilliseconds(rtMs);
                    state = new XHuntChaseStateBrief(chaseId, endDate, chase.steps, chase.totalSteps);
                }

                // A null service result leaves any earlier cached summary untouched and returns
                // null.
                if (state != null)
                    _stateBriefStorage.SetChaseDto(chaseId, state);
                
                return state;
            }
            catch (OperationCanceledException)
            {
                return null;
            }
            finally
            {
                // Runs on every path, but releases only when the semaphore was actually taken.
                if (acquired)
                    semaphore.Release();
            }
        }
    }
}
