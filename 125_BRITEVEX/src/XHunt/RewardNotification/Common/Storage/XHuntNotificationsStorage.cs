/*
 * Holds milestone step-change models that are waiting to be shown. Callers add and remove entries
 * on the mutable collection, and readers get it only through a read-only observable view.
 */
using SF.Common;
using SF.Common.Commands;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Common.Service.Command;

namespace BRITEVEX.XHunt.RewardNotification.Common.Storage
{
    public class XHuntNotificationsStorage : IXHuntNotificationsStorage
    {
        private readonly ObservableCollection<XHuntStepChangedModel> _pendingMilestones = new ObservableCollection<XHuntStepChangedModel>();

        public void AddMilestone(XHuntStepChangedModel model)
        {
            _pendingMilestones.Add(model);
        }

        public void RemoveMilestone(XHuntStepChangedModel model)
        {
            _pendingMilestones.Remove(model);
        }

        public IReadOnlyObservableCollection<XHuntStepChangedModel> PendingMilestones => _pendingMilestones;
    }
}
