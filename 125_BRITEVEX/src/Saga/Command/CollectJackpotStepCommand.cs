/*
 * Collects the mandatory reward of a saga step from the saga service, using the world and island
 * ids held in the user state storage, and then hands any returned rewards to the SKU handler
 * post-processor command. The storage must already hold the current world and island when Execute
 * is called.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.Service;
using BRITEVEX.Saga.Storage;
using BRITEVEX.SkuHandler.API.Command;

namespace BRITEVEX.Saga.Command {

  public class CollectJackpotStepCommand {
    private readonly ISagaService _sagaService;
    private readonly ICommandFactory _commandFactory;
    private readonly SagaUserStateStorage _userStateStorage;

    public CollectJackpotStepCommand(ISagaService sagaService, ICommandFactory commandFactory, SagaUserStateStorage userStateStorage) {
      _sagaService = sagaService;
      _commandFactory = commandFactory;
      _userStateStorage = userStateStorage;
    }

    public Task<bool> Execute(SagaStepModel stepModel, CancellationToken stopToken) =>
      _sagaService.CollectMandatoryReward(_userStateStorage.WorldId, _userStateStorage.IslandId, stepModel.StepId)
        .Then(ProcessCollectResult, stopToken);

    private async Task<bool> ProcessCollectResult(SagaRewardsModel model) {
      // An empty reward list skips the post-processor, but the result is still true.
      if (model.Rewards.Any()) {
        await _commandFactory.Get<ISkuHandlerPostProcessorCommand>().Execute(model.Rewards);
      }

      return true;
    }
  }

}
