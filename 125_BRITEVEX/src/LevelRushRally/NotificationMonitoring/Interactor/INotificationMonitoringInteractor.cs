using SF.Common;
using BRITEVEX.LevelRushRally.NotificationMonitoring.Model;

namespace BRITEVEX.LevelRushRally.NotificationMonitoring.Interactor
{
    /// <summary>
    /// Интерфейс для взаимодействия с очередью нотификаций о состояниях активного Level Rush Rally.
    /// </summary>
    public interface INotificationMonitoringInteractor
    {
        /// <summary>
        /// Коллекция нотификаций о состояниях активного Level Rush Rally
        /// </summary>
        IReadOnlyObservableCollection<LevelRushRallyNotificationEventArgs> NotificationQueue { get; }

        /// <summary>
        /// Изымает с начала очереди и возвращает нотификацию о состоянии активного Level Rush Rally.
        /// </summary>
        /// <returns>Нотификация о состоянии активного Level Rush Rally.</returns>
        LevelRushRallyNotificationEventArgs DequeueNotification();
    }
}
