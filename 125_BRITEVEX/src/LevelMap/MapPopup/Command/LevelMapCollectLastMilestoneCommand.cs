/*
 * Collects the reward of the map's final milestone and plays the coin fly animation for it.
 * Execute reads the milestone at the last step from the repository and runs the gift collection
 * command for its reward. It then adds the coin amount to the real balance silently, with the same
 * amount as a delta, and clears that delta once the animation wait ends. PlayCoinsAnimation turns
 * the event bus into a task: it subscribes to the finish event, publishes the start event, and
 * completes when the finish event arrives.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using SF.Common;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Model.SkuData;
using BRITEVEX.LevelMap.Commands;
using Monosyne;
using BRITEVEX.LevelMap.Repository;
using EventBus;
using EventBus.Extensions;

namespace BRITEVEX.LevelMap.MapPopup.Command
{
    public class LevelMapCollectLastMilestoneCommand
    {
        private readonly ILevelMapRepository _levelMapRepository;
        private readonly ICommandFactory     _commandFactory;
        private readonly IEventBusService    _eventBusService;
        private readonly IBalanceProvider    _balanceProvider;
        
        public LevelMapCollectLastMilestoneCommand(ILevelMapRepository levelMapRepository, ICommandFactory commandFactory, IEventBusService eventBusService, IBalanceProvider balanceProvider)
        {
            _levelMapRepository = levelMapRepository;
            _commandFactory = commandFactory;
            _eventBusService = eventBusService;
            _balanceProvider = balanceProvider;
        }
        
        public async Task Execute(IControllerBase controller, Vector2D coinsRootPoint)
        {
            var mapModel        = _levelMapRepository.LevelMapModel;
            // The level id equal to StepsCount is taken as the last step. If that model is missing
            // or is not a milestone, the cast gives null and the command throws.
            var lastMailestone  = mapModel.TryGetModelByLevelId(mapModel.StepsCount) as LevelMapLevelMilestoneModel;

            if (lastMailestone == null)
            {
                throw new InvalidDataException("Last level should be Milestone.");
            }

            var collectedReward = await _commandFactory.Get<LevelMapGiftCollectionCommand>()
                .Execute(controller, lastMailestone.RewardId, lastMailestone.RewardType);

            var balanceConfig   = _balanceProvider.Balance;
            // Only the first reward is read. An empty reward list, or a first reward whose sku
            // data is not coins, ends in the exception below.
            var skuDataModel    = collectedReward.Rewards.FirstOrDefault()?.SkuDataModel as LevelMapCoinsSkuDataModel;
            
            if (skuDataModel == null)
            {
                throw new InvalidDataException("Invalid coins SkuData.");
            }

            // The amount added to the balance is also passed as the delta that the finally block
            // later removes with DecreaseDelta.
            balanceConfig.SetRealBalanceSilent(balanceConfig.RealBalance + skuDataModel.Amount, skuDataModel.Amount);
            // If the controller stops mid-animation the delta is still cleared, so the shown
            // value catches up with the real balance.
            try
            {
                // The wait for the animation is tied to the controller's StopToken through
                // ThrowIfCancelled.
                await PlayCoinsAnimation(coinsRootPoint).ThrowIfCancelled(controller.StopToken);
            }
            finally
            {
                balanceConfig.DecreaseDelta(skuDataModel.Amount);
            }
        }
        
        private async Task PlayCoinsAnimation(Vector2D coinsRootPoint)
        {
            var taskSource = new TaskCompletionSource<Unit>();
            var animSettings = CoinsFlyAnimationSettingsFactory.DefaultFromWorldPoint(coinsRootPoint);
            
            // Subscribing before publishing means a finish event raised during Publish still
            // completes the source.
            var subscription = _eventBusService.SubscribeSimple("BRITEVEX.Arena:Coins", "CoinsAnimationFinished", () =>
            {
                taskSource.SetResult(Unit.Nothing);
            });
            
            _eventBusService.Publish("BRITEVEX.Arena:Coins", "StartCoinsAnimation", animSettings);
            
            // ConfigureAwait(false) lets the rest of this method, including the Dispose, continue
            // on whatever thread completes the source.
            await taskSource.Task.ConfigureAwait(false);
            
            // Disposing after the event stops later finish events from reaching the already
            // completed source.
            subscription.Dispose();
        }
    }
}
