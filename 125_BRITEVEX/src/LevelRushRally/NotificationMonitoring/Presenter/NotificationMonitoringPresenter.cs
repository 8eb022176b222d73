/*
 * Root presenter of notification monitoring. It starts the challenge-failed monitor and restoring
 * presenters on the shared view context, then reacts to each notification added to the
 * interactor's queue. A started challenge opens the arena on its default screen. A succeeded
 * challenge is stored first and then either shows the challenge-succeed presenter, when the last
 * milestone was reached, or opens the arena on the milestone-succeed screen. Every arena built is
 * kept so OnDispose can dispose it along with the queue subscription.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.LevelRushRally.Arena.Bootstrap;
using BRITEVEX.LevelRushRally.ChallengeFailed.Presenter;
using BRITEVEX.LevelRushRally.ChallengeSucceed.Presenter;
using BRITEVEX.LevelRushRally.Common.Interactor;
using BRITEVEX.LevelRushRally.Common.Model;
using BRITEVEX.LevelRushRally.Common.Service.Dto;
using BRITEVEX.LevelRushRally.Common.Storage;
using BRITEVEX.LevelRushRally.NotificationMonitoring.Interactor;
using BRITEVEX.LevelRushRally.NotificationMonitoring.Model;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.MachineActivityListener.Presenter;

namespace BRITEVEX.LevelRushRally.NotificationMonitoring.Presenter
{
    public class NotificationMonitoringPresenter : PresenterBase
    {
        private readonly INotificationMonitoringInteractor _interactor;
        private readonly IViewContext _viewContext;
        private readonly ILevelRushRallyArenaBuilder _arenaBuilder;
        private readonly ILevelRashRallyChallengeBuilder _challengeBuilder;
        private readonly ILevelRushRallyChallengeStorageMutator _challengeStorage;
        private readonly ILevelRashRallyChallengeProvider _challengeProvider;
        private readonly ILevelRashRallyChallengeSucceedBuilder _challengeSucceedBuilder;

        private IDisposable _addedNotificationSub;
        private PresentationRoot _levelRushArena;
        private readonly List<PresentationRoot> _openedArenas = new List<PresentationRoot>();

        public NotificationMonitoringPresenter(INotificationMonitoringInteractor interactor,
            ILevelRushRallyArenaContext monitoringContext,
            ILevelRushRallyArenaBuilder arenaBuilder,
            ILevelRashRallyChallengeBuilder challengeBuilder,
            ILevelRushRallyChallengeStorageMutator challengeStorage,
            ILevelRashRallyChallengeProvider challengeProvider,
            ILevelRashRallyChallengeSucceedBuilder challengeSucceedBuilder)
        {
            _interactor = interactor;
            _viewContext = monitoringContext.ViewContext;
            _arenaBuilder = arenaBuilder;
            _challengeBuilder = challengeBuilder;
            _challengeStorage = challengeStorage;
            _challengeProvider = challengeProvider;
            _challengeSucceedBuilder = challengeSucceedBuilder;
        }
        protected override Task OnInitialize()
        {
            _addedNotificationSub = _interactor.NotificationQueue.SubscribeAdd(OnNewNotificationAdded);

            // Both monitor children share this presenter's view context. ExternallyOwned stops
            // their lifetime scopes from disposing a context they did not create.
            AddChild<LevelRushRallyChallengeFailedMonitorPresenter>(b =>
            {
                b.RegisterInstance(_viewContext).As<IViewContext>().ExternallyOwned();
            });
            AddChild<LevelRushRestoringPresenter>(b =>
            {
                b.RegisterInstance(_viewContext).As<IViewContext>().ExternallyOwned();
            });
            
            return Task.CompletedTask;
        }
        protected override void OnDispose()
        {
            _addedNotificationSub?.Dispose();
            // Every arena opened during this presenter's life stays in the list until here, where
            // each one is disposed.
            foreach (var arena in _openedArenas)
            {
                arena.Dispose();
            }
            _openedArenas.Clear();
            _levelRushArena = null;
        }

        /// <summary>
        /// Runs once per added notification. Because the handler is async void, a new notification
        /// can start being handled while an earlier arena or presenter is still being observed.
        /// </summary>
        private async void OnNewNotificationAdded(LevelRushRallyNotificationEventArgs args)
        {
            // Waits for the machine activity listener child to finish before showing anything. If
            // this presenter completed during that wait, the notification is dropped.
            await AddChild<MachineActivityListenerPresenter>().Observe();

            if (Completed)
            {
                return;
            }

            // The two type checks are independent, but a notification has a single Type, so at
            // most one branch runs.
            if (args.Type == LevelRushRallyNotificationType.ChallengeStarted)
            {
                var screenContext = new LevelRushRallyArenaContext(_viewContext, LevelRushRallyArenaTargetScreen.Default);
                // Every opened arena is kept for disposal; a second ChallengeStarted overwrites
                // only the field reference to the first.
                _levelRushArena = _arenaBuilder.BuildFeature(screenContext, ignoreAnalytics: true);
                _openedArenas.Add(_levelRushArena);

                await _levelRushArena.Observe();
            }

            if (args.Type == LevelRushRallyNotificationType.ChallengeSucceed)
            {
                // The built succeed state is stored first, so it is already in challenge storage
                // when the presenters below start.
                var challenge = _challengeSucceedBuilder.BuildSucceedState(args.SucceedState);
                _challengeStorage.SetSucceedChallenge(challenge);

                // Equal indices take the final-milestone path. With LastMilestoneIndex 4, a
                // MilestoneIndex of 4 opens the challenge-succeed presenter directly, while a
                // MilestoneIndex of 2 opens the arena on the milestone-succeed screen.
                if (challenge.LastMilestoneIndex == challenge.MilestoneIndex)
                {
                    await AddChild<LevelRushRallyChallengeSucceedPresenter>(b =>
                    {
                        b.RegisterInstance(_viewContext).As<IViewContext>().ExternallyOwned();
                    }).Observe();
                }
                else
                {
                    // Same arena build as for a started challenge, but targeting the
                    // milestone-succeed screen. It is tracked in the same list for disposal.
                    var screenContext = new LevelRushRallyArenaContext(_viewContext, LevelRushRallyArenaTargetScreen.MilestoneSucceed);
                    _levelRushArena = _arenaBuilder.BuildFeature(screenContext, ignoreAnalytics: true);
                    _openedArenas.Add(_levelRushArena);

                    await _levelRushArena.Observe();
                }
            }
        }
    }
}
