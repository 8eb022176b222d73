/*
 * Turns server progress notifications into per-step StepChanged events. Each notification is
 * queued in the progress storage, and a single async drain loop, guarded by _processingProgress,
 * handles queued entries one at a time. For each entry it fetches the active chase brief, reloads
 * the chase state and raises one event per step of the delta, with the step reached and nearby
 * milestones. A failure while handling an entry is routed to OnException, which returns an empty
 * result, and the loop moves on. Dispose cancels pending work and detaches from the notification
 * service.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.Time;
using BRITEVEX.Viper.Common;
using BRITEVEX.XHunt.Common.Command;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Common.Service.Dto;
using BRITEVEX.XHunt.RewardNotification.Common.Storage;

namespace BRITEVEX.XHunt.Common.Service
{
    internal class XHuntProgressService : IXHuntProgressService, IDisposable
    {
        /// <summary>
        /// Starts with an empty handler, so raising the event needs no null check.
        /// </summary>
        public event Action<XHuntStepChangedModel> StepChanged = _ => { };

        /// <summary>
        /// Cancelled only in Dispose; it is checked around the awaits below so that no event is
        /// raised after disposal.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource = new();

        private readonly IXHuntNotificationService _notificationService;
        private readonly IXHuntService _service;
        private readonly IXHuntLoadChaseStateCommand _loadChaseCommand;
        private readonly IDateTimeService _dateTimeService;
        private readonly IXHuntProgressStorage _progressStorage;
        /// <summary>
        /// True while the drain loop runs. A notification that arrives during that time only queues
        /// its entry, and the running loop picks it up.
        /// </summary>
        private bool _processingProgress;

        public XHuntProgressService(
            IXHuntNotificationService notificationService,
            IXHuntService service,
            IXHuntLoadChaseStateCommand loadChaseCommand,
            IDateTimeService dateTimeService,
            IXHuntProgressStorage progressStorage)
        {
            _notificationService = notificationService;
            _service = service;
            _loadChaseCommand = loadChaseCommand;
            _dateTimeService = dateTimeService;
            _progressStorage = progressStorage;

            // The subscription starts in the constructor, so notifications can arrive as soon as
            // the object exists.
            Subscribe();
        }

        private void Subscribe()
        {
            _notificationService.ProgressUpdated += OnProgressUpdated;
        }

        private void Unsubscribe()
        {
            _notificationService.ProgressUpdated -= OnProgressUpdated;
        }

        private void OnProgressUpdated(XHuntChaseProgressDto progressDto)
        {
            // Enqueuing comes before the check, so when a loop is already draining and
            // CheckProgressUpdate returns early, this entry still gets processed.
            _progressStorage.EnqueueProgress(progressDto);
            CheckProgressUpdate();
        }

        /// <summary>
        /// This method is async void, so callers cannot await it. The flag is cleared only once the
        /// queue is empty or cancellation has been requested.
        /// </summary>
        private async void CheckProgressUpdate()
        {
            if (_processingProgress)
                return;

            _processingProgress = true;
            while (!_cancellationTokenSource.IsCancellationRequested && _progressStorage.PendingProgress.Any())
            {
                var progressDto = _progressStorage.DequeueProgress();

                // Each entry is awaited in full before the next is dequeued, so events from two
                // notifications never interleave.
                await Observable.FromAsync(() => HandleProgressChanged(progressDto.chaseId, progressDto.triggerId, progressDto.steps))
                    .Catch(OnException, _cancellationTokenSource.Token, null);
            }

            _processingProgress = false;
        }

        /// <summary>
        /// Fallback for the catch. It discards the exception and yields an empty result, so one
        /// failed entry does not stop the drain loop.
        /// </summary>
        private Task<Unit> OnException(Exception e)
        {
            return Task.FromResult(Unit.Nothing);
        }

        private async Task<Unit> HandleProgressChanged(string chaseId, string triggerId, int deltaSteps)
        {
            // The brief is fetched once per notification. XHuntService returns null on failure,
            // and a null brief lets the loop below run without raising any events.
            var activeChaseDto = await _service.GetActiveChaseBrief();

            // Walks steps 1 through deltaSteps, so a delta of zero or less raises nothing.
            var currentStep = 1;
            while (currentStep <= deltaSteps)
            {
                if (activeChaseDto != null)
                {
                    // Notifications for any chase other than the active one are skipped.
                    if (!_cancellationTokenSource.IsCancellationRequested && chaseId == activeChaseDto.id)
                    {
                        // The chase state is reloaded on every step iteration, not once per
                        // notification.
                        var chaseState = await _loadChaseCommand.Execute(chaseId, false, _cancellationTokenSource.Token);
                        if (chaseState == null || _cancellationTokenSource.IsCancellationRequested)
                            return Unit.Nothing;

                        // The brief already holds the total after the delta, so the steps are
                        // counted back. For example, with steps 10 and delta 3, the iterations
                        // report 8, 9 and 10.
                        var reachedSteps = activeChaseDto.steps - deltaSteps + currentStep;
                        var closestMilestoneWithReward = FindClosestMilestoneWithReward(chaseState, reachedSteps);
                        var reachedMilestone = FindCompletedMilestone(chaseState, reachedSteps);

                        if (!_cancellationTokenSource.IsCancellationRequested)
                        {
                            // The end date is rebuilt as the current UTC time plus the remaining
                            // milliseconds from the brief fetched at the start.
                            var dateTime = _dateTimeService.UtcNow() + TimeSpan.FromMilliseconds(activeChaseDto.remainingTimeMs);
                            // IsFinalStep marks the last iteration, where reachedSteps equals the
                            // brief's current steps.
                            StepChanged(new XHuntStepChangedModel(chaseId, dateTime, reachedSteps, activeChaseDto.totalSteps, reachedMilestone, closestMilestoneWithReward, triggerId, deltaSteps, currentStep == deltaSteps));
                        }
                    }
                }

                currentStep++;
            }

            return Unit.Nothing;
        }

        /// <summary>
        /// Returns the first milestone in list order whose StepsRequired is at least the given
        /// step, and null if none is left. With a pass, any milestone counts; without one, only
        /// milestones with a Free prize count. For example, with milestones at 5 (no Free prize)
        /// and 8 (Free), step 6 without a pass gives 8, and step 5 with a pass gives 5.
        /// </summary>
        private XHuntChaseMilestoneState FindClosestMilestoneWithReward(XHuntChaseState chaseState, int completedSteps)
        {
            return chaseState.HasPass
                ? chaseState.Milestones.FirstOrDefault(p => p.Config.StepsRequired >= completedSteps)
                : chaseState.Milestones.FirstOrDefault(m => m.Config.Prizes.Any(p => p.Type == XHuntChaseMilestoneType.Free) && m.Config.StepsRequired >= completedSteps);
        }

        /// <summary>
        /// Returns a milestone only when the step equals its StepsRequired exactly; otherwise, or
        /// when chaseState is null, it returns null.
        /// </summary>
        private XHuntChaseMilestoneState FindCompletedMilestone(XHuntChaseState chaseState, int completedSteps)
        {
            return chaseState?.Milestones.FirstOrDefault(p => p.Config.StepsRequired == completedSteps);
        }

        /// <summary>
        /// Cancelling stops the drain loop and any in-flight handling from raising events, and
        /// unsubscribing stops new entries from being queued.
        /// </summary>
        public void Dispose()
        {
            _cancellationTokenSource.Cancel();
            Unsubscribe();
        }
    }
}
