/*
 * Tracks reward notifications for the widget. From construction it listens for additions to the
 * listener's PendingRewards and queues only final-step models; callers check for them with
 * HasStateChanges and take them one at a time with DequeueRewards. UpdateUncollectedRewards
 * reloads the chase named by the stored last state and publishes the number of prizes in the
 * Reached state through CollectRewardCount. Dispose ends the subscription.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.XHunt.Common.Command;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Widget.Storage;
using Monosyne.Sprite;
using Monosyne.Ext;

namespace BRITEVEX.XHunt.Widget.Interactor
{
  public class XHuntWidgetNotificationInteractor : IXHuntWidgetNotificationInteractor, IDisposable
  {
    /// <summary>
    /// Starts at 0 and changes only when UpdateUncollectedRewards runs.
    /// </summary>
    private readonly ReactiveProperty<int> _collectRewardCount = new ReactiveProperty<int>(0);
    private readonly IXHuntDynamicAssetProvider _dynamicAssetProvider;
    private readonly IXHuntLoadChaseStateCommand _loadChaseStateCommand;
    private readonly IXHuntWidgetStorageMutator _widgetStorage;
    private readonly IXHuntRewardNotificationListener _notificationListener;
    private readonly ObservableCollection<XHuntStepChangedModel> _pendingMilestones = new ObservableCollection<XHuntStepChangedModel>();
    private readonly IDisposable _pendingStateChangesSub;

    public XHuntWidgetNotificationInteractor(IXHuntDynamicAssetProvider dynamicAssetProvider, 
      IXHuntLoadChaseStateCommand loadChaseStateCommand, IXHuntWidgetStorageMutator widgetStorage, 
      IXHuntRewardNotificationListener notificationListener)
    {
      _dynamicAssetProvider = dynamicAssetProvider;
      _loadChaseStateCommand = loadChaseStateCommand;
      _widgetStorage = widgetStorage;
      _notificationListener = notificationListener;
      _pendingStateChangesSub = _notificationListener.PendingRewards.SubscribeAdd(OnPendingRewardsUpdated);
    }

    public void Dispose()
    {
      _pendingStateChangesSub.DisposeIfNotNull();
    }

    public SpriteFrameSheet HuntIcon => _dynamicAssetProvider.GetImage("hunt_icon_big");
    public IReadOnlyProperty<int> CollectRewardCount => _collectRewardCount;
    public bool HasStateChanges => _pendingMilestones.Count > 0;
    public IReadOnlyObservableCollection<XHuntStepChangedModel> PendingStateChangedArgsRewards => _pendingMilestones;
    public XHuntStepChangedModel LastStateChangedArgs => _widgetStorage.LastChaseUpdateStateArgs;

    /// <summary>
    /// Takes the oldest queued model, removes it and writes it to storage as the new initial state.
    /// First throws on an empty queue, so check HasStateChanges before calling.
    /// </summary>
    public XHuntStepChangedModel DequeueRewards()
    {
      var stateChangedModel = _pendingMilestones.First();
      _pendingMilestones.Remove(stateChangedModel);
      _widgetStorage.SetInitialChaseUpdateStateArgs(stateChangedModel);
      return stateChangedModel;
    }
    
    public async Task<int> UpdateUncollectedRewards()
    {
      // Passing CancellationToken.None means this count is never cancelled; a missing chase state
      // gives 0.
      var count = await CalculateUncollectedRewards(CancellationToken.None);
      _collectRewardCount.Set(count);
      return count;
    }

    private async Task<int> CalculateUncollectedRewards(CancellationToken cancellationToken)
    {
      var activeChaseId = _widgetStorage.LastChaseUpdateStateArgs.ChaseId;
      var activeChaseState = await _loadChaseStateCommand.Execute(activeChaseId, true, cancellationToken);

      if (activeChaseState == null || cancellationToken.IsCancellationRequested)
        return 0;

      // Prizes from all milestones are flattened and then counted. For example, two milestones
      // with three and two prizes, of which one and two are Reached, give 3.
      return activeChaseState.Config.Milestones.SelectMany(m => m.Prizes)
        .Count(p => p.RewardState.Value == XHuntChaseMilestoneRewardState.Reached);
    }

    private void OnPendingRewardsUpdated(XHuntStepChangedModel huntUpdateArgs)
    {
      // Non-final updates are dropped, so the queue holds only models with IsFinalStep set.
      if (!huntUpdateArgs.IsFinalStep)
        return;
      _pendingMilestones.Add(huntUpdateArgs);
    }
  }
}
