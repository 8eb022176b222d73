/*
 * Gives the notification presenter read access to view data that the loading interactor has
 * already placed in the shared storage.
 */
using BRITEVEX.XHunt.RewardNotification.StepNotification.Storage;
using BRITEVEX.XHunt.RewardNotification.StepNotification.View.Data;

namespace BRITEVEX.XHunt.RewardNotification.StepNotification.Interactor
{
    public class XHuntNotificationInteractor : IXHuntNotificationInteractor
    {
        private readonly IXHuntStepNotificationsStorage _storage;

        public XHuntNotificationInteractor(IXHuntStepNotificationsStorage storage)
        {
            _storage = storage;
        }

        /// <summary>
        /// Reads the storage on every access, so it returns null until a load has stored data.
        /// </summary>
        public XHuntNotificationViewData ViewData => _storage.Data;
    }
}
