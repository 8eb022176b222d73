/*
 * Builds the data for a milestone reward popup from a step-change event. It loads the chase state
 * first and returns null if that load yields nothing. It then reads the chase state and the two
 * asset ids for that chase and fetches six media URLs one after another. Finally it packs them,
 * with the reached milestone and the pass flag, into an immutable view model. The calling
 * presenter treats a null result as a failed load.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.XHunt.Common.Command;
using BRITEVEX.XHunt.Common.Config;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Common.Storage;
using BRITEVEX.XHunt.RewardNotification.Common.Model;
using BRITEVEX.XHunt.RewardNotification.MilestoneReward.Model;

namespace BRITEVEX.XHunt.RewardNotification.MilestoneReward.Builder
{
    public class XHuntMilestoneRewardViewModelBuilder : IXHuntMilestoneRewardViewModelBuilder
    {
        private readonly IXHuntStateStorage _stateStorage;
        private readonly IXHuntConfigProvider _configProvider;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IXHuntLoadChaseStateCommand _loadChaseStateCommand;

        public XHuntMilestoneRewardViewModelBuilder(IXHuntStateStorage stateStorage,
            IXHuntConfigProvider configProvider,
            IDynamicAssetsService dynamicAssetsService,
            IXHuntLoadChaseStateCommand loadChaseStateCommand)
        {
            _stateStorage = stateStorage;
            _configProvider = configProvider;
            _dynamicAssetsService = dynamicAssetsService;
            _loadChaseStateCommand = loadChaseStateCommand;
        }

        public async Task<XHuntMilestoneRewardViewModel> Build(XHuntStepChangedModel stepChangedModel)
        {
            var chaseId = stepChangedModel.ChaseId;
            // CancellationToken.None means this load cannot be cancelled through this call. The
            // requesting presenter checks its own token only after Build returns.
            var loadChase = await _loadChaseStateCommand.Execute(chaseId, true, CancellationToken.None);
            if (loadChase == null)
            {
                return null;
            }

            // The chase state is read only after the load has returned a non-null result.
            var activeChase = _stateStorage.GetChaseState(chaseId);
            var assetId = _configProvider.GetAssetId(chaseId);
            var miscAssetId = _configProvider.GetMiscAssetId(chaseId);

            // The background comes from the misc asset id. The other five URLs come from the chase
            // asset id, and each fetch is awaited before the next one starts.
            var rewardBg = await _dynamicAssetsService.GetMediaUrlAssetWithCache(miscAssetId, "milestone_reward_background");
            var freeMilestoneBg = await _dynamicAssetsService.GetMediaUrlAssetWithCache(assetId, "dynamic_tooltip_bg1");
            var paidMilestoneBg = await _dynamicAssetsService.GetMediaUrlAssetWithCache(assetId, "dynamic_tooltip_bg2");
            var huntIconUrl = await _dynamicAssetsService.GetMediaUrlAssetWithCache(assetId, "hunt_icon");
            var titleUrl = await _dynamicAssetsService.GetMediaUrlAssetWithCache(assetId, "dynamic_title");
            var collectBgUrl = await _dynamicAssetsService.GetMediaUrlAssetWithCache(assetId, "dynamic_btn_bg1");
            
            // The milestone counts as final when the steps reach or pass the total. For example,
            // 10 of 10 or 11 of 10 gives true, while 9 of 10 gives false.
            var isFinal =  stepChangedModel.Steps >= stepChangedModel.TotalSteps;

            return new XHuntMilestoneRewardViewModel(
                stepChangedModel.ReachedMilestone,
                activeChase.HasPass,
                rewardBg,
                freeMilestoneBg,
                paidMilestoneBg,
                huntIconUrl,
                titleUrl,
                activeChase.Id,
                isFinal,
                collectBgUrl);
        }
    }
}
