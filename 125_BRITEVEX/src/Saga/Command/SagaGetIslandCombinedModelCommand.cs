/*
 * Returns the combined model of the current island, taken from the island combined models storage
 * when that island is stored and forceReload is false. Otherwise it requests the island info from
 * the saga service. Only in the islands-only flow does it refresh the dash points bar alongside.
 * Outside that flow the dash part is DashPointsStateModel.Empty. A token cancelled by the time
 * both finish yields SagaIslandCombinedModel.Empty.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.DashPoints.API.Service;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.Service;
using BRITEVEX.Saga.Settings;
using BRITEVEX.Saga.Storage;

namespace BRITEVEX.Saga.Command {

  public class SagaGetIslandCombinedModelCommand {
    private readonly SagaUserStateStorage _sagaUserState;
    private readonly ISagaService _sagaService;
    private readonly ISagaIslandCombinedModelsStorage _islandCombinedModelsStorage;
    private readonly IDashPointsService _dashPointsService;
    private readonly ISagaSettings _sagaSettings;

    public SagaGetIslandCombinedModelCommand(SagaUserStateStorage sagaUserStateStorage, ISagaService sagaService, ISagaIslandCombinedModelsStorage islandCombinedModelsStorage,
      IDashPointsService dashPointsService, ISagaSettings sagaSettings) {
      _sagaUserState = sagaUserStateStorage;
      _sagaService = sagaService;
      _islandCombinedModelsStorage = islandCombinedModelsStorage;

      _dashPointsService = dashPointsService;
      _sagaSettings = sagaSettings;
    }

    public async Task<SagaIslandCombinedModel> Execute(bool forceReload, CancellationToken stopToken) {
      if (!forceReload && _islandCombinedModelsStorage.IsIslandStored(_sagaUserState.IslandId)) {
        return _islandCombinedModelsStorage.GetSagaIslandCombinedModel(_sagaUserState.IslandId);
      }

      var islandTask = _sagaService.GetSagaIslandInfo(_sagaUserState.WorldId, _sagaUserState.IslandId, stopToken);
      var dashesTask = _sagaSettings.IsOnlyIslandsFlow
        ? _dashPointsService.RefreshDashesBarData(_sagaUserState.IslandId)
        : Task.FromResult(DashPointsStateModel.Empty);
      // Both requests run at once, and a fault in either is rethrown here. The .Result reads below
      // do not block, because both tasks are done.
      await Task.WhenAll(islandTask, dashesTask);

      return stopToken.IsCancellationRequested
        ? SagaIslandCombinedModel.Empty
        : new(islandTask.Result, dashesTask.Result);
    }
  }

}
