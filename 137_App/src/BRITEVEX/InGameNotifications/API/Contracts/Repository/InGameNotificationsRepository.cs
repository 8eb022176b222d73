using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.InGameNotifications.API.Contracts.Repository
{
    /// <summary>
    /// The in-game notifications waiting to be shown, in the order they were added. A note added to be waited on gives the
    /// player's answer when it has been shown. (The notifications' view is in no file, so nothing takes them off yet.)
    /// </summary>
    public class InGameNotificationsRepository : IInGameNotificationsRepositoryProducer
    {
        private readonly Queue<(InGameNotificationModel Note, TaskCompletionSource<InGameNotificationResult> Shown)> _queue =
            new Queue<(InGameNotificationModel, TaskCompletionSource<InGameNotificationResult>)>();

        /// <summary>The notes waiting.</summary>
        public int Count => _queue.Count;

        public void AddToQueue(InGameNotificationModel note) => _queue.Enqueue((note, null));

        public dynamic AddToQueueAndWait(InGameNotificationModel note)
        {
            var shown = new TaskCompletionSource<InGameNotificationResult>();
            _queue.Enqueue((note, shown));
            return shown.Task;
        }
    }
}
