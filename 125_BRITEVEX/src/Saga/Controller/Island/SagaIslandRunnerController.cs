/*
 * Runs the saga island screen as a controller that completes with a SagaPopupResult. On start it
 * makes sure saga info exists, fetches the world model, loads and stores the event island image
 * assets, and subscribes to an arena event. It then opens the island picked by the navigation
 * deeplink in a child SagaIslandMainController, which shares this controller's world model and
 * assets provider. Disposal unsubscribes, disposes the assets and publishes SagaScreenClosed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Linq.Extras;
using SF.Common;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.Storage;
using BRITEVEX.Saga.View;

namespace BRITEVEX.Saga.Controller.Island {
  public class SagaIslandRunnerController : ControllerWithResultBase<SagaPopupResult> {

    private readonly World.SagaWorldMainControllerParameters _parameters;
    private readonly Service.ISagaService _sagaService;
    private readonly IControllerRunner _controllerRunner;
    private readonly SagaUserStateStorage _sagaUserState;
    private readonly IEventBusService _eventBusService;
    private readonly IDynamicAssetsService _assetsService;
    private readonly SagaDynamicAssetsProvider _assetsProvider;

    protected XLog.Logger Log => XLog.LogManager.Default.GetLogger("SagaIslandRunnerController", null);
    private IDisposable? _subscription;

    /// <summary>
    /// Starts as Empty and is filled by GetWorldInfo. Asset loading and the island child read it,
    /// so they depend on the refresh running first.
    /// </summary>
    private SagaWorldInfoModel _worldModel = SagaWorldInfoModel.Empty;

    public SagaIslandRunnerController(World.SagaWorldMainControllerParameters parameters, Service.ISagaService sagaService, IControllerRunner controllerRunner, SagaUserStateStorage sagaUserState,
      IEventBusService eventBusService, IDynamicAssetsService assetsService, SagaDynamicAssetsProvider assetsProvider) {
      _parameters = parameters;
      _sagaService = sagaService;
      _controllerRunner = controllerRunner;
      _sagaUserState = sagaUserState;
      _eventBusService = eventBusService;
      _assetsService = assetsService;
      _assetsProvider = assetsProvider;
    }

    protected override void OnInitialize() {
    }

    /// <summary>
    /// Each ThenIfTrue gets a fallback of its step's type. Traced: if RefreshData gives false, the
    /// asset step yields null, StoreIslandAssets turns null into false, subscription yields false,
    /// and the controller completes with SagaPopupResult.Error.
    /// </summary>
    protected override async void OnStart() {
      Complete(
        await Observable.FromAsync(RefreshData)
          .ThenIfTrue(LoadEventIslandAssets, null, StopToken)
          .Then(StoreIslandAssets, StopToken)
          .ThenIfTrue(SubscribeOnEventBus, false, StopToken)
          .ThenIfTrue(ProcessNavigation, SagaPopupResult.Error, StopToken));
    }

    private Task<Dictionary<string, Stream>> LoadEventIslandAssets() =>
      _assetsService.GetMediaAssetsWithCache(_worldModel.AssetId, new[] { "eventIslandImage" }, StopToken, true);

    /// <summary>
    /// A null dictionary becomes false, which stops the chain before subscription. Otherwise the
    /// streams go to the shared provider, which OnDispose disposes.
    /// </summary>
    private Task<bool> StoreIslandAssets(Dictionary<string, Stream> assets) {
      if (assets == null) {
        return Task.FromResult(false);
      }

      _assetsProvider.Store(assets);

      return Task.FromResult(true);
    }

    protected override void OnStop() {
    }

    protected override void OnDispose() {
      // Unsubscribe from eventbus
      _subscription?.Dispose();

      // Clear loaded assets
      _assetsProvider.Dispose();

      // Notify Saga screen has been closed
      _eventBusService.PublishSimple("BRITEVEX.Saga", "SagaScreenClosed");
    }

    private Task<bool> RefreshData() =>
      Observable.FromAsync(GetSagaInfoIfNeeded)
        .ThenIfTrue(GetWorldInfo, false, StopToken);

    /// <summary>
    /// Short-circuits when the user state already has a world id. Only otherwise is GetSagaInfo
    /// called, and it counts as success when its result differs from SagaLobbyInfoModel.Empty.
    /// </summary>
    private async Task<bool> GetSagaInfoIfNeeded() =>
      !_sagaUserState.WorldId.IsNullOrEmpty()
      || (await _sagaService.GetSagaInfo()) != SagaLobbyInfoModel.Empty;

    private async Task<bool> GetWorldInfo() {
      _worldModel = await _sagaService.GetSagaWorldInfo(_sagaUserState.WorldId);

      return _worldModel != SagaWorldInfoModel.Empty;
    }

    /// <summary>
    /// Only these two deeplinks open a child. Any other value, or a world with no available island,
    /// returns SagaPopupResult.Nothing.
    /// </summary>
    private async Task<SagaPopupResult> ProcessNavigation() {
      var result = SagaPopupResult.Nothing;
      switch (_parameters.NavigationDeeplink) {
        case SagaNavigationType.LastVisitedIsland: {
          result = await OpenIsland(_sagaUserState.IslandId);

          break;
        }
        case SagaNavigationType.LastAvailableIsland: {
          var lastAvailableIsland = _worldModel.GetLastAvailableIsland();

          if (lastAvailableIsland != SagaIslandPreviewModel.Empty) {
            result = await OpenIsland(lastAvailableIsland.IslandId);
          }

          break;
        }
      }

      return result;
    }

    private Task<bool> SubscribeOnEventBus() {
      // The handle is kept so that OnDispose can release it.
      _subscription = _eventBusService.SubscribeSimple("BRITEVEX.Arena", "FaceliftArenaStopped", OnStartMachine);

      return Task.FromResult(true);
    }

    // SAGA closes on machine start
    private void OnStartMachine() {
      Parent.RemoveController(this);
    }

    /// <summary>
    /// Stores the island in the shared user state before the child runs, so that later reads of
    /// IslandId return it.
    /// </summary>
    private Task<SagaPopupResult> OpenIsland(string islandId) {
      _sagaUserState.IslandId = islandId;
      return RunIslandController();
    }

    private Task<SagaPopupResult> RunIslandController() =>
      _controllerRunner.Run<SagaIslandMainController, SagaIslandMainControllerParameters, SagaPopupResult>(this,
        new SagaIslandMainControllerParameters(
          () => {
            // The child's refresh callback reruns RefreshData, which can replace _worldModel. The
            // task is not awaited, so the callback returns before the refresh ends.
            RefreshData();
          },
          _worldModel,
          _assetsProvider), null, null, ViewContext, StopToken);
  }

}
