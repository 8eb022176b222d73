/*
 * Widget notification state: a hunt icon, an observable reward count, a change flag, a collection
 * of pending step-changed models with DequeueRewards returning one, the last model, and an async
 * refresh of uncollected rewards that returns an int.
 */
using Monosyne.Sprite;
using SF.Common;
using BRITEVEX.XHunt.Common.Model;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Widget.Interactor
{
public interface IXHuntWidgetNotificationInteractor
{
SpriteFrameSheet HuntIcon { get; }

IReadOnlyProperty<int> CollectRewardCount { get; }

bool HasStateChanges { get; }

IReadOnlyObservableCollection<XHuntStepChangedModel> PendingStateChangedArgsRewards { get; }

XHuntStepChangedModel DequeueRewards();

Task<int> UpdateUncollectedRewards();

XHuntStepChangedModel LastStateChangedArgs { get; }
}
}
