/*
 * Collects the reward of a saga step and shows it in the reward popup. PrepareData picks the
 * source: the arena rewards service by the step's reward id, or, when the step is a mandatory
 * prize, the saga service's mandatory reward for the stored world, island and step. Either path
 * stores the collected SKUs in _collectedRewards. TrySetData shows at most three of them, and
 * Process hands all of them to the SKU post-processor command before passing the popup result
 * through unchanged.
 */
using EventBus.Events.Data;
using Monosyne;
using SF.Common;
using SF.Common.Utils;
using BRITEVEX.ArenaRewards.API;
using BRITEVEX.ArenaRewards.API.Model;
using BRITEVEX.ArenaRewards.API.Model.Enums;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.FeatureInfo.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Saga.Service;
using BRITEVEX.Saga.Storage;
using BRITEVEX.Saga.View.CollectReward;
using BRITEVEX.SkuHandler.API.Command;
using BRITEVEX.SkuHandler.API.Model;
using System;
using System.Linq;
using System.Threading.Tasks;
using XLog;
using Enum = System.Enum;

namespace BRITEVEX.Saga.Controller
{
    public class SagaCollectRewardController : SagaPopupControllerBase<SagaCollectRewardPopupPresenter, SagaCollectRewardRewardPopup, ISagaCollectRewardPopup>
    {
        /// <summary>
        /// Caps how many rewards the popup displays.
        /// </summary>
        private const int MaxRewardsAmount = 3;
        
        private readonly SagaCollectRewardControllerParams _controllerParams;
        private readonly IArenaRewardsService _arenaRewardsService;
        private readonly ICommandFactory _commandFactory;
        private readonly SagaUserStateStorage _userStateStorage;
        private readonly ISagaService _sagaService;
        /// <summary>
        /// Filled by whichever collect path PrepareData takes. TrySetData and Process read it, so
        /// they rely on PrepareData having run first.
        /// </summary>
        private SkuModel[] _collectedRewards;

        protected override Logger Log => LogManager.Default.GetLogger(nameof(SagaCollectRewardController));

        public SagaCollectRewardController(
            SagaCollectRewardControllerParams controllerParams,
            IArenaRewardsService arenaRewardsService,
            ICommandFactory commandFactory,
            Presenters.Presenter.IPresenterFactory presenterFactory,
            IRemoteAssetsHandler assetsHandler,
            SagaUserStateStorage userStateStorage, 
            ISagaService sagaService) : base(presenterFactory, assetsHandler)
        {
            _controllerParams = controllerParams;
            _arenaRewardsService = arenaRewardsService;
            _commandFactory = commandFactory;
            _userStateStorage = userStateStorage;
            _sagaService = sagaService;
        }

        protected override string AssetsTag => "saga_reward_popup";
        protected override Task<bool> PrepareData()
        {
            // For example, a step whose IsMandatoryPrize is false is collected through the arena
            // rewards service by its RewardId.
            if (!_controllerParams.StepModel.IsMandatoryPrize)
            {
                return CollectArenaReward();
            }

            return CollectSagaMandatoryReward();
        }
        
        
        private Task<bool> CollectArenaReward()
        {
            return Observable.FromAsync(() => _arenaRewardsService.Collect(_controllerParams.StepModel.StepData.RewardId))
                .Then(ProcessCollectArenaResultStatus, StopToken);
        }
        
        private Task<bool> CollectSagaMandatoryReward()
        {
            return Observable.FromAsync(() => _sagaService.CollectMandatoryReward(_userStateStorage.WorldId, _userStateStorage.IslandId, _controllerParams.StepModel.StepId))
                .Then(ProcessCollectSagaResultStatus, StopToken);
        }
        
        private Task<bool> ProcessCollectArenaResultStatus(ArenaRewardsListModel rewardsListModel)
        {
            // Rewards are read before the status is checked, so _collectedRewards is set even when
            // collection is reported as failed or already done.
            _collectedRewards = rewardsListModel.CollectedRewardModels().Select(r => (SkuModel) r).ToArray();
            switch (rewardsListModel.Status)
            {
                case ArenaRewardCollectStatus.OK:
                case ArenaRewardCollectStatus.PartlyOK:
                    // A full or partial success still counts as failure when nothing was actually
                    // collected.
                    return Task.FromResult(_collectedRewards.Length > 0);
                case ArenaRewardCollectStatus.AlreadyCollected:
                    Log.Info("Rewards are already collected");
                    return Task.FromResult(false);
                // Any other status is logged with its error code and treated as failure.
                default:
                    Log.Info($"Collect failed. ErrorCode = {rewardsListModel.ErrorCode}");
                    return Task.FromResult(false);
            }
        }
        
        private Task<bool> ProcessCollectSagaResultStatus(Model.SagaRewardsModel rewardsModel)
        {
            _collectedRewards = rewardsModel.Rewards;
            // The saga path has no status to check; only an empty reward array counts as failure.
            return Task.FromResult(_collectedRewards.Length > 0);
        }
        
        private async Task<Unit> ExecuteSkuPostProcessors()
        {
            // When nothing was collected, the post-processor command is neither fetched nor run.
            if (_collectedRewards.Length > 0)
            {
                await _commandFactory.Get<ISkuHandlerPostProcessorCommand>().Execute(_collectedRewards);
            }

            return Unit.Nothing;
        }

        protected override Task<bool> TrySetData()
        {
            // Only the display is trimmed to three, e.g. five rewards show the first three;
            // post-processing in Process still receives every collected reward.
            var displayedRewards = _collectedRewards;
            if (_collectedRewards.Length > MaxRewardsAmount)
            {
                displayedRewards = _collectedRewards.Take(MaxRewardsAmount).ToArray();
            }
            
            // FirstOrDefault passes null when no asset ids were given.
            return Presenter.AddRewards(displayedRewards,
                _controllerParams.AssetIds.FirstOrDefault(),
                StopToken);
        }

        protected override Task<SagaPopupResult> Process(SagaPopupResult popupResult)
        {
            // Post-processing finishes before the popup result is returned, and the result itself
            // is not altered.
            return ExecuteSkuPostProcessors().Then(_ => Task.FromResult(popupResult), StopToken);
        }
    }

    public class SagaCollectRewardControllerParams
    {
        public readonly string[] AssetIds;
        public readonly Model.SagaStepModel StepModel;
        
        public SagaCollectRewardControllerParams(Model.SagaStepModel stepModel, string[] assetIds)
        {
            StepModel = stepModel;
            AssetIds = assetIds;
        }
    }
}
