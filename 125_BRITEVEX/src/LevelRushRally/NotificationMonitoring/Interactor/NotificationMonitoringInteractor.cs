/*
 * Turns the notification service's challenge-started and challenge-succeeded events into
 * notification entries queued in storage. It exposes that queue, plus dequeuing, to the presenter.
 * Handlers are attached in the constructor, so events are captured from the moment the interactor
 * exists, and Dispose detaches them.
 */
using System;
using SF.Common;
using BRITEVEX.LevelRushRally.Common.Service.Dto;
using BRITEVEX.LevelRushRally.NotificationMonitoring.Model;
using BRITEVEX.LevelRushRally.NotificationMonitoring.Service;
using BRITEVEX.LevelRushRally.NotificationMonitoring.Storage;

namespace BRITEVEX.LevelRushRally.NotificationMonitoring.Interactor
{
    public class NotificationMonitoringInteractor : INotificationMonitoringInteractor, IDisposable
    {
        private readonly ILevelRushRallyChallengeNotificationStorage _storage;
        private readonly ILevelRushRallyNotificationService _service;

        public NotificationMonitoringInteractor(ILevelRushRallyChallengeNotificationStorage storage, ILevelRushRallyNotificationService service)
        {
            _storage = storage;
            _service = service;

            // The service holds on to this interactor through these handlers until Dispose removes
            // them. The registration in ConfigureNotifications is not externally owned, so Autofac
            // calls Dispose when the owning lifetime scope ends.
            _service.ChallengeStarted += OnChallengeStarted;
            _service.ChallengeSucceed += OnChallengeSucceed;
        }

        public IReadOnlyObservableCollection<LevelRushRallyNotificationEventArgs> NotificationQueue => _storage.NotificationQueue;

        public void Dispose()
        {
            _service.ChallengeSucceed -= OnChallengeSucceed;
            _service.ChallengeStarted -= OnChallengeStarted;
        }

        private void OnChallengeStarted(LevelRushRallyChallengeDto challengeDto)
        {
            // A started notification carries only the challenge state, and its succeed state is
            // null.
            var notification = new LevelRushRallyNotificationEventArgs(type: LevelRushRallyNotificationType.ChallengeStarted,
                challengeState: challengeDto, null);
            _storage.EnqueueNotification(notification);
        }

        private void OnChallengeSucceed(LevelRushRallyChallengeSucceedDto succeedDto)
        {
            // A succeeded notification carries only the succeed data, and its challenge state is
            // null.
            var notification = new LevelRushRallyNotificationEventArgs(type: LevelRushRallyNotificationType.ChallengeSucceed,
                challengeState: null, succeedDto);
            _storage.EnqueueNotification(notification);
        }

        public LevelRushRallyNotificationEventArgs DequeueNotification() => _storage.DequeueNotification();
    }
}
