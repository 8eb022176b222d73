using SF.Common;
using BRITEVEX.LevelRushRally.NotificationMonitoring.Model;

namespace BRITEVEX.LevelRushRally.NotificationMonitoring.Storage
{
    /// <summary>
    /// Интерфейс для работы хранилищем очереди нотификаций активного челленджа.
    /// </summary>
    public interface ILevelRushRallyChallengeNotificationStorage
    {
        /// <summary>
        /// Только для чтения очередь нотификаций для челленджа, для которых не был показан экран.
        /// </summary>
        IReadOnlyObservableCollection<LevelRushRallyNotificationEventArgs> NotificationQueue { get; }

        /// <summary>
        /// Добавляет нотификацию в очередь.
        /// </summary>
        /// <param name="state">Состояние челленджа.</param>
        void EnqueueNotification(LevelRushRallyNotificationEventArgs state);

        /// <summary>
        /// Достаёт из начала очереди нотификацию о состоянии активного Level Rush Rally.
        /// </summary>
        /// <returns>Нотификация о состоянии активного Level Rush Rally.</returns>
        LevelRushRallyNotificationEventArgs DequeueNotification();
    }
}
