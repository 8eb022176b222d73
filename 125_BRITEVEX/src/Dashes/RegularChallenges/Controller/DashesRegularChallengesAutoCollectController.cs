/*
 * Collects the current challenge's reward automatically whenever the challenge service reports an
 * update. A challenge qualifies when it is not the Empty model, has a reward and its reward id has
 * not been handled by this instance. Before running the collect command it waits briefly, then for
 * a state update sync and a widget animation sync, so the collect comes after the widget has
 * caught up.
 */
namespace BRITEVEX.Dashes.RegularChallenges.Controller
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using Common.Command;
    using Common.Sync;

    using SF.Common.Time;

    using SF.Common.Controllers.Infra;
    using SF.Common;

    using Facebook.Common;
    using Common;
    using Service;
    using Command;
    using Api.Challenges.Model;
    using AutofacExtensions.Factories;

    using XLog;

    public class DashesRegularChallengesAutoCollectController : ControllerBase
    {
        private readonly IDashesRegularChallengesService _service;
        private readonly ICommandFactory _commandFactory;
        private readonly IDelayWrapper _delayWrapper;
        private readonly IDashesSyncContextProvider _syncContextProvider;

        /// <summary>
        /// Ids are only ever added here, so each reward id is collected at most once for the life
        /// of this controller.
        /// </summary>
        private readonly List<string> _processedRewards = new List<string>();

        public DashesRegularChallengesAutoCollectController(
            IDashesRegularChallengesService service,
            ICommandFactory commandFactory,
            IDelayWrapper delayWrapper,
            IDashesSyncContextProvider syncContextProvider)
        {
            _service = service;
            _commandFactory = commandFactory;
            _delayWrapper = delayWrapper;
            _syncContextProvider = syncContextProvider;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // Unlike OnStop, this adds the handler without removing it first.
            _service.ChallengesUpdated += OnChallengesUpdated;
        }

        private async void OnChallengesUpdated()
        {
            DashesRegularChallengeModel currentChallenge = _service.ChallengesStorage.CurrentChallenge;

            if (IsChallengeCanBeCollected(currentChallenge))
            {
                // The id is recorded before waiting, so a second update cannot collect it again; it
                // stays marked even if the collect fails.
                _processedRewards.Add(currentChallenge.RewardId);

                await SyncWithWidget()
                    .Then(_ => RunCollect(currentChallenge), StopToken);
            }
        }

        private async Task<Unit> SyncWithWidget()
        {
            // After this fixed delay the sync waits are skipped if the controller is no longer
            // alive, though the method still returns normally.
            await _delayWrapper.Delay(50);

            if (IsControllerAlive)
            {
                // The state update sync is awaited first; the widget animation wait only starts
                // after it completes.
                await _syncContextProvider.Wait(DashesSyncType.StateUpdate, StopToken)
                    .Then(_ => _syncContextProvider.Wait(DashesSyncType.WidgetAnimation, StopToken), StopToken);
            }

            return Unit.Nothing;
        }

        private bool IsChallengeCanBeCollected(DashesRegularChallengeModel currentChallenge)
        {
            // All three must hold, and the Empty check uses reference identity, so only the shared
            // Empty instance counts as no challenge.
            return !ReferenceEquals(currentChallenge, DashesRegularChallengeModel.Empty) &&
                   currentChallenge.HasReward &&
                   !_processedRewards.Contains(currentChallenge.RewardId);
        }

        protected Task<DashesRegularChallengesStorage> RunCollect(DashesRegularChallengeModel challenge)
        {
            return _commandFactory
                .Get<DashesRegularChallengeCollectCommand>()
                .Execute(this, challenge);
        }

        protected override void OnStop()
        {
            _service.ChallengesUpdated -= OnChallengesUpdated;
        }

        protected override void OnDispose()
        {
        }
    }
}
