/*
 * Exposes pending step-change rewards as an observable collection, a new-reward flag, and a
 * dequeue that returns one model.
 */
using BRITEVEX.XHunt.Common.Model;

namespace BRITEVEX.XHunt.Common.Interactor
{
    public interface IXHuntRewardNotificationListener
    {
        bool HasNewReward { get; }

        SF.Common.IReadOnlyObservableCollection<XHuntStepChangedModel> PendingRewards { get; }

        XHuntStepChangedModel DequeueRewards();
    }
}
