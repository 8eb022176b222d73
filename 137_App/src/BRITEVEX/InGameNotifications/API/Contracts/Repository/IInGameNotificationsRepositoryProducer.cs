// Stand-in written from the program's callers: BRITEVEX.InGameNotifications.API.Contracts.Repository.IInGameNotificationsRepositoryProducer is used here but not held by this program.

namespace BRITEVEX.InGameNotifications.API.Contracts.Repository
{
    public partial interface IInGameNotificationsRepositoryProducer
    {
        dynamic AddToQueueAndWait(global::BRITEVEX.InGameNotifications.API.Contracts.Repository.InGameNotificationModel inGameNote);
        void AddToQueue(global::BRITEVEX.InGameNotifications.API.Contracts.Repository.InGameNotificationModel arg0);
    }
}
