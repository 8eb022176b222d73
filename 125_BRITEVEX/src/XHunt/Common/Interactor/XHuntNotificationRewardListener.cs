/*
 * Collects progress step changes as pending reward notifications. The constructor subscribes to
 * the progress service's StepChanged event, and each event adds its model to the notification
 * storage. Consumers read PendingRewards or HasNewReward and take entries with DequeueRewards;
 * Dispose unsubscribes from the event.
 */
using System;
using System.Linq;
using SF.Common;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Common.Service;
using BRITEVEX.XHunt.RewardNotification.Common.Storage;

namespace BRITEVEX.XHunt.Common.Interactor
{
    internal class XHuntNotificationRewardListener : IXHuntRewardNotificationListener, IDisposable
    {
        private readonly IXHuntNotificationsStorage _storage;
        private readonly IXHuntProgressService _progressService;

        public XHuntNotificationRewardListener(IXHuntNotificationsStorage storage, IXHuntProgressService progressService)
        {
            _storage = storage;
            _progressService = progressService;

            _progressService.StepChanged += OnNotificationReceived;
        }

        public bool HasNewReward => _storage.PendingMilestones.Any();

        public IReadOnlyObservableCollection<XHuntStepChangedModel> PendingRewards => _storage.PendingMilestones;

        public XHuntStepChangedModel DequeueRewards()
        {
            // Takes the first pending entry and removes it; First throws when nothing is pending,
            // so check HasNewReward beforehand.
            var reward = _storage.PendingMilestones.First();
            _storage.RemoveMilestone(reward);
            return reward;
        }

        private void OnNotificationReceived(XHuntStepChangedModel stepChangedModel)
        {
            _storage.AddMilestone(stepChangedModel);
        }

        public void Dispose()
        {
            _progressService.StepChanged -= OnNotificationReceived;
        }
    }
}
