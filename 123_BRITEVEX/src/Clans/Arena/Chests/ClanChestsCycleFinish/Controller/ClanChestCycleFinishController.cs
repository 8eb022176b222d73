/*
 * Shows the end-of-cycle clan chest reward popups and collects the reward. On start it subscribes
 * to view-context changes, new-message notifications and slot activity events, then asks the
 * message service to refresh its cache. A trigger drains the service's message cache only once the
 * popup assets are loaded and the current view may show a popup. Outside a machine, new messages
 * and view-context changes decide this; inside one, only a slot activity update reporting no
 * activity does. Each cached model becomes a modal win or lose popup, shown one after another, and
 * its collect button posts the reward, credits the coins and closes the popup.
 */
namespace BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Controller {
  using System;
  using System.Threading.Tasks;
  using BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model;
  using Chests.ClanChestsCycleFinish.UI;
  using Core.Http;
  using Core.Utils;
  using ApiCommunication.Exceptions;
  using ApiCommunication.Network;
  using CommonViews.Popups;
  using BRITEVEX.Contracts.Balance;
  using EventBus;
  using Monosyne.Ext;
  using RemoteResourcesExtensions.Assets;
  using SF.Common.Controllers.Infra;
  using SF.Common.GameState;
  using SF.Common.UI;
  using SF.Common.Utils;
  using SF.Common.View;
  using SF.Common.View.Communication;
  using Service;
  using Presenters.Presenter;
  using SkuHandler.API.Factory;
  using SkuHandler.API.TextProvider;
  using EventBusExtensions.Slots;
  using Core;
  using Monosyne.Src.Utils;
  using Monosyne;

  public class ClanChestCycleFinishController : UIControllerWithResultBase<Unit> {
    private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("ClanChestCycleFinishController");
    private readonly IClanChestsCycleFinishMessageService _cycleFinishMessageService;
    private readonly IRemoteAssetsHandler _remoteAssetsHandler;
    private readonly IObservableViewContext _observableViewContext;
    private readonly IPresenterFactory _presenterFactory;
    private readonly IEventBusSubscriber _eventBusSubscriber;
    private readonly IBalanceProvider _balanceProvider;
    private readonly IExecutionStrategies _executionStrategies;
    private readonly IScrollSkuIconFactory _skuIconFactory;
    private readonly ISkuTextProvider _skuTextProvider;

    /// <summary>
    /// Holds the event bus subscription for slot activity so that Unsubscribe can dispose it.
    /// </summary>
    private IDisposable _subscription;
    /// <summary>
    /// Shared by every trigger, so concurrent callers await the same asset request instead of
    /// starting new ones.
    /// </summary>
    private Task<bool> _loadAssetsTask;

    public ClanChestCycleFinishController(IUIFactory uiFactory,
                                          IOverlayFactory overlayFactory,
                                          IClanChestsCycleFinishMessageService cycleFinishMessageService,
                                          IRemoteAssetsHandler remoteAssetsHandler,
                                          IObservableViewContext observableViewContext,
                                          IPresenterFactory presenterFactory,
                                          IEventBusSubscriber eventBusSubscriber,
                                          IBalanceProvider balanceProvider,
                                          IExecutionStrategies executionStrategies,
                                          IScrollSkuIconFactory skuIconFactory,
                                          ISkuTextProvider skuTextProvider) : base(uiFactory, overlayFactory) {
      _cycleFinishMessageService = cycleFinishMessageService;
      _remoteAssetsHandler = remoteAssetsHandler;
      _observableViewContext = observableViewContext;
      _presenterFactory = presenterFactory;
      _eventBusSubscriber = eventBusSubscriber;
      _balanceProvider = balanceProvider;
      _executionStrategies = executionStrategies;
      _skuIconFactory = skuIconFactory;
      _skuTextProvider = skuTextProvider;
    }

    protected override void OnInitialize() { }

    /// <summary>
    /// Subscribing first means that any ReceivedNewMessage raised during the refresh is already
    /// handled.
    /// </summary>
    protected override async void OnStart() {
      Subscribe();
      await _cycleFinishMessageService.RefreshMessageCache();
    }

    private void Subscribe() {
      _observableViewContext.ViewContextChanged += OnViewContextChanged;
      _cycleFinishMessageService.ReceivedNewMessage += ReceivedNewMessage;
      _subscription = _eventBusSubscriber.Subscribe<SlotActivityContext>("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated", ProcessSlotActivity);
    }
    
    /// <summary>
    /// Because this is an async void event handler, a load failure is caught and logged here
    /// instead of escaping. The assets are loaded even when a popup cannot be shown yet, so a later
    /// view-context or slot trigger finds IsAssetsLoaded true.
    /// </summary>
    private async void ReceivedNewMessage() {
      Log.Info("ReceivedNewMessage getting assets");
      try {
        await LoadAssets();
      } catch (Exception e) {
        Log.Error($"Clan chest cycle finish assets could not be loaded: {e}");
        return;
      }
      Log.Info("ReceivedNewMessage assets loaded");
      // The controller may have stopped while the load was awaited.
      if (!IsControllerAlive) {
        return;
      }
      
      if (!CanShowPopupOutsideMachine()) {
        return;
      }
      Log.Info("ReceivedNewMessage ProcessEventsCache starting");
      await ProcessEventsCache();
      Log.Info("ReceivedNewMessage ProcessEventsCache stop");
    }

    /// <summary>
    /// Returns before touching the cache when assets are not ready, so messages wait for a later
    /// trigger. Otherwise it takes and clears the whole cache and awaits each popup until its modal
    /// closes, so popups never overlap.
    /// </summary>
    private async Task ProcessEventsCache() {
      if (!IsAssetsLoaded) {
        return;
      }
      
      ClanChestsCycleFinishModel[] models = _cycleFinishMessageService.GetAndClearMessageCache();
      Log.Info($"ProcessEventsCache starting. Cache length = {models.Length} ");
      foreach (ClanChestsCycleFinishModel model in models) {
        Log.Info("ProcessEventsCache PrepareAndShowPopup start = rewardId " + model.RewardId);
        if (!IsControllerAlive) {
          Log.Warn("IsControllerAlive = {IsControllerAlive}.");
          // Puts the model back so that it is not lost once it has been cleared from the cache.
          _cycleFinishMessageService.AddMessageToCache(model);
          continue;
        }
        
        // Popup creation below must run on the main Unity thread.
        Guard.EnsureThread(Guard.ThreadType.MainUnitySingleThread);
        Log.Info("ProcessEventsCache PrepareAndShowPopup before show = rewardId " + model.RewardId);
        await PrepareAndShowPopup(model);
        Log.Info("ProcessEventsCache PrepareAndShowPopup end = rewardId " + model.RewardId);
      }
    }

    private async void ProcessSlotActivity(SlotActivityContext context) {
      if (CanShowPopupInsideMachine(context)) {
        await ProcessEventsCache();
      }
    }

    /// <summary>
    /// The comparison is ordinal and case sensitive: "ELIGIBLE" gives the win popup, while any
    /// other value, including "eligible" or null, gives the lose popup.
    /// </summary>
    private Task PrepareAndShowPopup(ClanChestsCycleFinishModel model) {
      if (model.RewardType == "ELIGIBLE") {
        Log.Info("PrepareAndShowPopup CreateAndShowWinPopup starting");
        return CreateAndShowWinPopup(model);
      }
      Log.Info("PrepareAndShowPopup CreateAndShowLosePopup starting");
      return CreateAndShowLosePopup(model);
    }

    /// <summary>
    /// A win model without chests or without a coin amount is logged and dropped. It has already
    /// left the cache, so it is not shown again.
    /// </summary>
    private async Task CreateAndShowWinPopup(ClanChestsCycleFinishModel model) {
      if (model.AchievedChests.IsNullOrEmpty()) {
        Log.Error("Chest Win popup can not be shown, because model.AchievedChests IsNullOrEmpty");
        return;
      }

      if (!model.CoinsAmount.HasValue) {
        Log.Error("Chest Win popup can not be shown, because model.CoinsAmount is absent");
        return;
      }

      using ChestCycleFinishWinPopup winPopup = await UIFactory.CreateAndInitializeAsync<ChestCycleFinishWinPopup>(StopToken);
      // The using declaration disposes the popup whenever this method returns, including the early
      // returns after the controller stops.
      if (!IsControllerAlive) {
        return;
      }

      await BundleHandler(winPopup, model);
      if (!IsControllerAlive) {
        return;
      }
      
      var presenter = _presenterFactory.CreateWithParam<ChestCycleFinishWinPresenter, IChestCycleFinishWinPopup, ClanChestsCycleFinishModel>(winPopup, model);
      Log.Info("CreateAndShowWinPopup start creating popup");
      await CreateAndShowPopup(presenter, winPopup);
      Log.Info("Win popup shown");
    }

    /// <summary>
    /// Text and icon setup run concurrently, and both are awaited before the holders are filled.
    /// Holders are paired with sku models by index. For example, 3 holders with 2 skus fill holders
    /// 0 and 1, and holder 2 gets Empty and is removed.
    /// </summary>
    private async Task BundleHandler(ChestCycleFinishWinPopup winPopup, ClanChestsCycleFinishModel model) {
      if (winPopup.SkuHolders.IsNullOrEmpty()) {
        return;
      }
      
      var skuModels = model.BundleModel.FilteredSkuUnits;
      Task skuTextTask = _skuTextProvider.Setup(skuModels, "ClanChestsDynamicSkus", StopToken);
      await _skuIconFactory.Setup(skuModels, "ClanChestsDynamicSkus", StopToken);
      await skuTextTask;
      if (!IsControllerAlive) {
        return;
      }

      for (int i = 0; i < winPopup.SkuHolders.Length; i++) {
        ChestSkuUnitView skuHolder = winPopup.SkuHolders[i];
        var skuModel = skuModels.Length > i ? skuModels[i] : Bundles.API.Model.BundleSkuUnitModel.Empty;
        if (skuModel == Bundles.API.Model.BundleSkuUnitModel.Empty) {
          skuHolder.RemoveElement();
          continue;
        }
        
        _skuIconFactory.CreateWithOwner(skuHolder);
        skuHolder.SetData(skuModel, _skuTextProvider.GetText(skuModel));
      }
    }

    private async Task CreateAndShowLosePopup(ClanChestsCycleFinishModel model) {
      using ChestCycleFinishLosePopup losePopup = await UIFactory.CreateAndInitializeAsync<ChestCycleFinishLosePopup>(StopToken);
      if (!IsControllerAlive) {
        return;
      }
      
      var presenter = _presenterFactory.CreateWithParam<ChestCycleFinishLosePresenter, IChestCycleFinishLosePopup, ClanChestsCycleFinishModel>(losePopup, model);
      Log.Info("CreateAndShowLosePopup start creating popup");
      await CreateAndShowPopup(presenter, losePopup);
      Log.Info("Lose popup shown");
    }

    /// <summary>
    /// The handler is kept in a local so that the same delegate can be removed after the modal
    /// closes. That way a finished presenter no longer triggers collection.
    /// </summary>
    private async Task CreateAndShowPopup(IChestCycleFinishPresenter presenter, PopupV3<Unit> popup) {
      Action<ClanChestsCycleFinishModel> onCollectButtonClicked = finishModel => CollectReward(finishModel, presenter);
      presenter.OnCollectButtonClicked += onCollectButtonClicked;

      Log.Info($"Popup is showing in {_observableViewContext.ViewContext.GetType()}");
      await _observableViewContext.ViewContext
          .ShowModal<Unit, Monosyne.Scene.V3.AbstractNode>(popup, StopToken);
      presenter.OnCollectButtonClicked -= onCollectButtonClicked;
    }

    /// <summary>
    /// Returns the existing task while it is running or has completed; only a faulted load is
    /// replaced by a fresh request.
    /// </summary>
    private Task LoadAssets() {
      Log.Info("LoadAssets start load assets");
      if (_loadAssetsTask != null && !_loadAssetsTask.IsFaulted) {
        Log.Info("Returning existing task");
        return _loadAssetsTask;
      }
      
      _loadAssetsTask = _remoteAssetsHandler.RequestAndWait("clan_chest_cycle_finish_popup", StopToken);
      Log.Info("Assets load task created");
      return _loadAssetsTask;
    }

    /// <summary>
    /// The request starts before the overlay is shown, and the overlay stays up until it finishes.
    /// A NoResponseException shows the connection popup and a BadResponseException shows the
    /// generic error popup. The popup is closed whether or not the collect succeeded.
    /// </summary>
    private async void CollectReward(ClanChestsCycleFinishModel model, IChestCycleFinishPresenter presenter) {
      Task collectTask = _cycleFinishMessageService.CollectChestsCycleRewards(model.RewardId);

      using (OverlayFactory.Show(_observableViewContext.ViewContext)) {
        await Exec.AsyncBlock(() => collectTask)
            .With(func => _executionStrategies.ExecuteOnException<NoResponseException>(func, ShowConnectionPopup))
            .With(func => _executionStrategies.ExecuteOnException<BadResponseException>(func, ShowBadResponsePopup))
            .Build();
      }

      if (!IsControllerAlive) {
        return;
      }
      
      // Coins are credited locally only when the collect did not fault. For example, a balance of
      // 1000 with CoinsAmount 250 becomes 1250, and a missing amount adds 0.
      if (!collectTask.IsFaulted) {
        double coinsToAdd = model.CoinsAmount.GetValueOrDefault();
        _balanceProvider.Balance.SetRealBalance(_balanceProvider.Balance.RealBalance + coinsToAdd);
      }

      presenter.ClosePopup();
    }
    
    /// <summary>
    /// Takes ownership of the error popup: it is disposed straight away if the controller is gone,
    /// otherwise after its modal closes in a child of the current view context.
    /// </summary>
    private async Task ShowCollectFailedPopup(GenericErrorPopup errorPopup) {
      if (!IsControllerAlive) {
        errorPopup.Dispose();
        return;
      }
      
      using GenericErrorPopup popup = errorPopup;
      await _observableViewContext.ViewContext.CreateChild(default)
          .ShowModal<GenericPopupResult, Monosyne.Scene.V3.AbstractNode>(popup, StopToken);
    }

    private Task ShowConnectionPopup() {
      var popup = (GenericErrorPopup)UIFactory.CreateAndInitialize<GenericErrorPopup>().ConnectionLostRewardsError();
      return ShowCollectFailedPopup(popup);
    }

    private Task ShowBadResponsePopup() {
      var popup = (GenericErrorPopup)UIFactory.CreateAndInitialize<GenericErrorPopup>().SomethingWentWrongRewardsError();
      return ShowCollectFailedPopup(popup);
    }

    /// <summary>
    /// Keeps the base controller's view context in step with the observed one before it tries to
    /// drain the cache.
    /// </summary>
    private void OnViewContextChanged() {
      SetViewContext(_observableViewContext.ViewContext);
      if (CanShowPopupOutsideMachine()) {
        ProcessEventsCache();
      }
    }
    
    private bool CanShowPopupOutsideMachine() {
      // Inside a machine the slot activity event decides instead.
      return _observableViewContext.ViewContextApplicationState != ApplicationState.Machine && 
             _observableViewContext.CanViewContextShow;
    }

    /// <summary>
    /// Requires a machine state, no slot activity and a view context able to show a popup, all at
    /// once.
    /// </summary>
    private bool CanShowPopupInsideMachine(SlotActivityContext context) {
      return _observableViewContext.ViewContextApplicationState == ApplicationState.Machine && 
             context.NoSlotActivity && _observableViewContext.CanViewContextShow;
    }

    /// <summary>
    /// Result is read only after the task ran to completion, so it never blocks; a load still
    /// in flight counts as not loaded.
    /// </summary>
    private bool IsAssetsLoaded => _loadAssetsTask != null && _loadAssetsTask.Status == TaskStatus.RanToCompletion && _loadAssetsTask.Result;

    /// <summary>
    /// Removes every subscription added in Subscribe.
    /// </summary>
    protected override void OnStop() {
      Unsubscribe();
    }

    private void Unsubscribe() {
      _observableViewContext.ViewContextChanged -= OnViewContextChanged;
      _cycleFinishMessageService.ReceivedNewMessage -= ReceivedNewMessage;
      _subscription?.Dispose();
    }

    protected override void OnDispose() { }
  }
}
