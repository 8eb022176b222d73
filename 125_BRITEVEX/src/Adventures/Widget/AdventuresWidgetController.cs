/*
 * Creates the Adventures lobby widget and hands it to a widget registrator. OnStart runs an async
 * chain: a feature-unlock check, a remote asset load, cached or freshly fetched mission info, a
 * check that the active mission has not ended, then view creation and logo customization. The
 * view's click and timeout events are wired, and the widget registered, only when every step
 * succeeds and the controller is still alive. WithData must be called before start, since
 * registration, removal and click routing use the registrator and flow it stores.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Segments;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.LeftSideBar;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Widgets.API;
using XLog;
using BRITEVEX.Adventures.Model.ShortInfo;
using BRITEVEX.Adventures.Service;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Adventures.Widget
{
  public class AdventuresWidgetController : UIControllerBase
  {
    private readonly IAdventuresService _adventureService;
    private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AdventuresWidgetController));
    private readonly IRemoteAssetsHandler _assetsHandler;
    private readonly IEventBusPublisher _eventBusPublisher;
    private readonly IUnlockFeatureChecker _unlockFeatureChecker;
    private readonly ICommandFactory _commandFactory;

    public override bool HasFastInitialization => true;

    private AdventuresWidgetView _widgetView;
    private AdventuresWidgetModel _widgetModel;
    private IWidgetRegistrator _widgetRegistrator;
    private WidgetFlow _widgetFlow;

    public AdventuresWidgetController(
      IUIFactory uiFactory,
      IOverlayFactory overlayFactory,
      IRemoteAssetsHandler assetsHandler,
      IEventBusPublisher eventBusPublisher,
      IAdventuresService adventureService,
      IUnlockFeatureChecker unlockFeatureChecker, 
      ICommandFactory commandFactory) : base(uiFactory, overlayFactory)
    {
      _assetsHandler = assetsHandler;
      _eventBusPublisher = eventBusPublisher;
      _adventureService = adventureService;
      _unlockFeatureChecker = unlockFeatureChecker;
      _commandFactory = commandFactory;
    }

    /// <summary>
    /// Fluent setter returning this, so it can be chained after resolving the controller.
    /// </summary>
    public AdventuresWidgetController WithData(IWidgetRegistrator widgetRegistrator, WidgetFlow widgetFlow)
    {
      _widgetRegistrator = widgetRegistrator;
      _widgetFlow = widgetFlow;
      return this;
    }

    protected override void OnInitialize()
    {
    }

    protected override async void OnStart()
    {
      if (!_unlockFeatureChecker.IsFeatureUnlock(GameFeature.Adventures))
      {
        Log.Error(LogCategory.Feature, "Adventures feature is locked by level");
        return;
      }

      // Each await can outlive the controller, so IsControllerAlive is checked after it before
      // touching state.
      var resourcesLoaded = await _assetsHandler.RequestAndWait("adventures_widget", StopToken);
      if (!IsControllerAlive) return;

      if (!resourcesLoaded)
      {
        Log.Error(LogCategory.Feature, "AdventuresWidgetController: Resources not loaded");
        return;
      }

      // The cached info is used first; the service is asked for fresh info only when the cache
      // equals the Empty sentinel.
      var adventuresShortInfo = _adventureService.GetAdventureLobbyCachedInfo();
      if (adventuresShortInfo == MissionsShortInfoModel.Empty)
      {
        adventuresShortInfo = await _adventureService.UpdateAdventureLobbyInfo();
      }

      if (!IsControllerAlive) return;

      if (adventuresShortInfo == MissionsShortInfoModel.Empty)
      {
        Log.Error(LogCategory.Feature, "AdventuresWidgetController: Mission initialization failed, widget not will note be created");
        return;
      }

      // A mission whose FinishTime is at or before now gets no widget, even though the info itself
      // loaded.
      if (adventuresShortInfo.GetActiveMission().FinishTime <= System.DateTime.UtcNow)
      {
        Log.Info(LogCategory.Feature, "AdventuresWidgetController: Active mission is finished now!");
        return;
      }

      var widgetCreated = await CreateAdventuresWidget(adventuresShortInfo.GetActiveMission());

      if (IsControllerAlive && widgetCreated)
      {
        // Subscribed only after creation succeeded, so a failed start leaves no handlers and no
        // registered widget.
        _widgetView.WidgetClicked += OnWidgetClicked;
        _widgetView.AdventureTimedOut += RemoveAdventuresWidget;
        _widgetRegistrator.RegisterWidget(_widgetView, _widgetModel);
      }
    }

    /// <summary>
    /// In the left-side-panel flow a click opens the HUD Adventures tab; in any other flow it
    /// publishes AdventureBackToMap.
    /// </summary>
    public void OnWidgetClicked()
    {
      if (_widgetFlow == WidgetFlow.LeftSidePanel)
      {
        _eventBusPublisher.Publish("BRITEVEX.Machines:LeftSidePanel", "LeftPanelTabClicked", LeftPanelType.HudAdventures);
        return;
      }
      _eventBusPublisher.PublishSimple("BRITEVEX.Adventures", "AdventureBackToMap");
    }

    private async Task<bool> CreateAdventuresWidget(Model.ShortInfo.MissionShortInfoModel adventuresShortInfo)
    {
      var clickActionType = _widgetFlow == WidgetFlow.LeftSidePanel ? WidgetClickActionType.LeftSidePanelPlugin : WidgetClickActionType.Unclassified;
      // The model is built before the view exists, so it is set even when this method returns
      // false.
      _widgetModel = new AdventuresWidgetModel(adventuresShortInfo.FinishTime, clickActionType);
      _widgetView = await UIFactory.CreateAndInitializeAsync<AdventuresWidgetView>(StopToken);

      if (!IsControllerAlive || _widgetView == null) return false;
      
      var assetKey = AdventuresAssetKeyBuilder.GetChapterAssetKey(adventuresShortInfo.MissionUid, adventuresShortInfo.ChapterId);
      // Only the logo key is customized, using the asset key built from the mission uid and
      // chapter id.
      var assetsWasLoaded = await _commandFactory.Get<IDynamicAssetsCustomizationCommand>().CustomizeAsMedia(assetKey, AdventuresDynamicAssetsComposer.LogoOnlyAssetsList, _widgetView, DynamicAssetsCustomizationStrategy.All, StopToken);
      if (!IsControllerAlive || !assetsWasLoaded) return false;

      return true;
    }

    /// <summary>
    /// Raised by the view when its countdown hits zero; unregistering uses the same model passed at
    /// registration.
    /// </summary>
    private void RemoveAdventuresWidget()
    {
      _widgetRegistrator.UnregisterWidget(_widgetModel);
    }

    protected override void OnStop()
    {
    }

    /// <summary>
    /// Unsubscribes before disposing the view; the view's own Dispose stops its countdown timer.
    /// </summary>
    protected override void OnDispose()
    {
      if (_widgetView != null)
      {
        _widgetView.WidgetClicked -= OnWidgetClicked;
        _widgetView.AdventureTimedOut -= RemoveAdventuresWidget;
        _widgetView.Dispose();
      }
    }
  }
}
