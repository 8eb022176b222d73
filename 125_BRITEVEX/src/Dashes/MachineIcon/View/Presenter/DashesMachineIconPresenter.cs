/*
 * Coordinates machine-icon updates. SetData queues each progress snapshot with its optional custom
 * icon and waits for the SpinInMachine sync. It then runs RunUpdate through ExecuteConcurrently on
 * an AsyncSemaphore created with a single slot. RunUpdate drains everything queued so far and
 * handles each item in turn. For each one, it lets the tooltip presenter decide on a tooltip,
 * awaits the progress animation, then checks for a failed challenge that may call the extend-spins
 * callback. WithParameters must run before SetData, because it supplies that callback, the mission
 * type and the token used throughout.
 */
using System;
using JetBrains.Annotations;
using Monosyne;
using Nito.AsyncEx;
using SF.Common.Semaphore;
using SF.Common.UI;
using BRITEVEX.ChallengeRules.API;
using BRITEVEX.Dashes.Common.Data;
using BRITEVEX.Dashes.Common.Sync;
using BRITEVEX.Presenters.Presenter;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Linq;

namespace BRITEVEX.Dashes.MachineIcon.View.Presenter
{
    public class DashesMachineIconPresenter : PresenterBase<IDashesMachineIcon>
    {
        /// <summary>
        /// Pending snapshots. RunUpdate empties this, so a SetData call whose item an earlier run
        /// already took finds nothing left and does nothing.
        /// </summary>
        private readonly ConcurrentDictionary<int, ProgressUpdateData> _dataToUpdate = new ConcurrentDictionary<int, ProgressUpdateData>();
        private readonly IDashesSyncContextProvider _syncContextProvider;
        private readonly DashesMachineIconMissionTooltipPresenter _missionTooltipPresenter;
        private readonly DashesMachineIconProgressPresenter _progressPresenter;
        private readonly AsyncSemaphore _semaphore;
        private CancellationToken _token;
        private Func<ChallengeRulesModel, Vector2D, Task> _extendSpinsTooltipTask;
        private MissionType _missionType;
        private string _lastFailedChallenge = string.Empty;
        public event Action IconClicked = () => { };

        public DashesMachineIconPresenter([NotNull] PresenterParameters parameters, [NotNull] IPresenterFactory presenterFactory, [NotNull] IDashesSyncContextProvider syncContextProvider) : base(parameters)
        {
            _syncContextProvider = syncContextProvider;
            _semaphore = new AsyncSemaphore(1);
            _missionTooltipPresenter = presenterFactory.Create<DashesMachineIconMissionTooltipPresenter, IDashesMissionTooltip>(View);
            _progressPresenter = presenterFactory.Create<DashesMachineIconProgressPresenter, IDashesMachineIconProgress>(View);
            // Forwards clicks from the progress presenter, so owners subscribe only to this
            // presenter.
            _progressPresenter.IconClicked += () => IconClicked();
        }

        public void WithParameters(Func<ChallengeRulesModel, Vector2D, Task> extendSpinsTooltipTask, string missionDescription, MissionType missionType, IViewContext viewContext, CancellationToken token)
        {
            _extendSpinsTooltipTask = extendSpinsTooltipTask;
            _missionTooltipPresenter.WithParameters(missionDescription, missionType, viewContext);
            _token = token;
            _missionType = missionType;
        }

        public async Task SetData(ChallengeRulesModel progress, System.IO.Stream customIcon)
        {
            _dataToUpdate.TryAdd(_dataToUpdate.Count, new ProgressUpdateData(progress, customIcon));

            await WaitSpinEnded();
            // A cancelled token returns before the semaphore and leaves the item queued.
            if (_token.IsCancellationRequested == false)
            {
                await _semaphore.ExecuteConcurrently(RunUpdate, _token);
            }
        }

        private Task<Unit> WaitSpinEnded()
        {
            return _syncContextProvider.Wait(DashesSyncType.SpinInMachine, _token);
        }

        private async Task RunUpdate()
        {
            // Copies and clears the queue first, so items added while this batch animates wait for
            // a later run.
            var dataUpdateArray = _dataToUpdate.Values.ToArray();
            _dataToUpdate.Clear();

            foreach (var updateData in dataUpdateArray)
            {
                // Cancellation is checked before each item and again after its animation, so a
                // cancel in mid-batch stops further tooltips, animations and failure checks.
                if (_token.IsCancellationRequested == false)
                {
                    _missionTooltipPresenter.TryShowMissionTooltip(updateData.Progress, _token);
                    await _progressPresenter.UpdateProgress(updateData, _missionType);

                    if (_token.IsCancellationRequested == false)
                    {
                        await ProcessFailedChallenge(updateData.Progress);
                    }
                }
            }
        }

        private async Task ProcessFailedChallenge(ChallengeRulesModel progress)
        {
            // Example: id "a", 3 events, limit 10 gives "a_3_10". The extend offer appears once
            // for each distinct failure; a non-failed update clears the stored key.
            var currentFailInfos = $"{progress.UniqueId}_{progress.EventsCount}_{progress.SpinsLimit}";
            if (progress.IsFailed == false)
            {
                _lastFailedChallenge = string.Empty;
                return;
            }

            if (_lastFailedChallenge != currentFailInfos)
            {
                _lastFailedChallenge = currentFailInfos;
                // Awaited, so the next queued snapshot is not processed until the extend-spins
                // tooltip task completes.
                await _extendSpinsTooltipTask(progress, View.TooltipPosition);
            }
        }

        protected override void OnViewDispose()
        {
            _dataToUpdate.Clear();
            base.OnViewDispose();
        }
    }

    /// <summary>
    /// Pairs a progress snapshot with the optional icon stream that the progress presenter applies.
    /// A null stream selects the default or super gift image instead.
    /// </summary>
    public class ProgressUpdateData
    {
        public readonly ChallengeRulesModel Progress;
        public readonly System.IO.Stream IconStream;

        public ProgressUpdateData(ChallengeRulesModel progress, System.IO.Stream iconStream)
        {
            Progress = progress;
            IconStream = iconStream;
        }
    }
}
