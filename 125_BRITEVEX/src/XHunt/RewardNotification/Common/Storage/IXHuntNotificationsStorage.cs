/*
 * Holds pending milestone models, which are added and removed one at a time and read through a
 * read-only observable collection.
 */
using SF.Common;
using BRITEVEX.XHunt.Common.Model;

namespace BRITEVEX.XHunt.RewardNotification.Common.Storage
{
public interface IXHuntNotificationsStorage
{
void AddMilestone(XHuntStepChangedModel model);

void RemoveMilestone(XHuntStepChangedModel model);

IReadOnlyObservableCollection<XHuntStepChangedModel> PendingMilestones { get; }
}
}
