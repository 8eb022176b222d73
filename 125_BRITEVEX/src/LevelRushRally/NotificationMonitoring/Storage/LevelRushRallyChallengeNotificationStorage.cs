/*
 * Keeps pending challenge notifications in arrival order in an observable collection. Listeners on
 * NotificationQueue see each enqueue as an add, and DequeueNotification takes the oldest entry
 * from the front.
 */
using SF.Common;
using BRITEVEX.LevelRushRally.NotificationMonitoring.Model;

namespace BRITEVEX.LevelRushRally.NotificationMonitoring.Storage
{
    #region LevelRushRallyChallengeNotificationStorage
    public class LevelRushRallyChallengeNotificationStorage : ILevelRushRallyChallengeNotificationStorage
    {
        private readonly ObservableCollection<LevelRushRallyNotificationEventArgs> _notificationQueue;

        public LevelRushRallyChallengeNotificationStorage()
        {
            _notificationQueue = new ObservableCollection<LevelRushRallyNotificationEventArgs>();
        }

        public IReadOnlyObservableCollection<LevelRushRallyNotificationEventArgs> NotificationQueue => _notificationQueue;

        public void EnqueueNotification(LevelRushRallyNotificationEventArgs state)
        {
            _notificationQueue.Add(state);
        }

        /// <summary>
        /// Reads and removes index 0, the oldest entry; callers must check that the queue is not
        /// empty first.
        /// </summary>
        public LevelRushRallyNotificationEventArgs DequeueNotification()
        {
            var item = _notificationQueue[0];
            _notificationQueue.RemoveAt(0);
            return item;
        }
    }
    #endregion
}
