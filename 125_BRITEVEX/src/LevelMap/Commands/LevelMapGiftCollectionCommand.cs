/*
 * Runs one reward collection under a blocking overlay. The collector chosen by reward type
 * prepares first, then the service collects the reward by id, and then the collector handles the
 * rewards granted. The collected model is returned to the caller.
 */
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.FeaturesManagement.Contract;
using BRITEVEX.LevelMap.Service;
using System.Threading.Tasks;

namespace BRITEVEX.LevelMap.Commands
{
  public class LevelMapGiftCollectionCommand
  {
    private readonly ILevelMapService _levelMapService;
    private readonly IOverlayFactory _overlayFactory;
    private readonly IObservableViewContext _observableViewContext;
    private readonly ILevelMapRewardCollectorProvider _collectorProvider;

    public LevelMapGiftCollectionCommand(
      ILevelMapService levelMapService,
      IOverlayFactory overlayFactory,
      IObservableViewContext observableViewContext,
      ILevelMapRewardCollectorProvider collectorProvider)
    {
      this._levelMapService = levelMapService;
      this._overlayFactory = overlayFactory;
      this._observableViewContext = observableViewContext;
      this._collectorProvider = collectorProvider;
    }

    public async Task<LevelMapCollectedRewardModel> Execute(
      IControllerBase controller,
      string rewardId,
      string rewardType)
    {
      ILevelMapRewardCollector collector = this._collectorProvider.TryGetCollector(rewardType);
      System.Threading.CancellationToken stopToken = controller.StopToken;
      // The overlay is disposed when the block exits, whether by return or by exception, so it
      // does not stay up after a failed collection.
      using (this._overlayFactory.Show(this._observableViewContext.ViewContext))
      {
        await collector.BeforeCollectionFlow(stopToken).ThrowIfCancelled(stopToken);
        // The server collection starts only after BeforeCollectionFlow has finished. Both awaits
        // are wrapped with ThrowIfCancelled on the controller's StopToken.
        LevelMapCollectedRewardModel collectedReward = await this._levelMapService.CollectReward(rewardId).ThrowIfCancelled<LevelMapCollectedRewardModel>(stopToken);
        // Receives the rewards the server returned and the same token; the model is returned only
        // after this step finishes.
        await collector.AfterCollectionFlow(controller, collectedReward.Rewards, stopToken);
        return collectedReward;
      }
    }
  }
}
