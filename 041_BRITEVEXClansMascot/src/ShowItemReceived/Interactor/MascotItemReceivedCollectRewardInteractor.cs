/*
 * Claims a clan challenge reward through the reward service, using the clan, challenge and reward
 * ids held in the shared item-received context, then passes the resulting SKU units to the
 * post-processor command. Collect returns false only when the service returns no usable bundle. A
 * bundle whose filtered units are empty still counts as success and only logs a warning.
 */
using System.Threading.Tasks;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.ClansChallenges.API.Public.Service;
using BRITEVEX.ClansMascot.ShowItemReceived.Context;
using BRITEVEX.SkuHandler.API.Command;
using XLog;
using static Monosyne.Ext.EnumerableExt;

namespace BRITEVEX.ClansMascot.ShowItemReceived.Interactor
{
    public class MascotItemReceivedCollectRewardInteractor : IMascotItemReceivedCollectRewardInteractor
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(typeof(MascotItemReceivedCollectRewardInteractor).Name);
        private readonly IClanChallengesRewardService _collectService;
        private readonly IMascotShowItemReceivedContext _itemContext;
        private readonly ISkuHandlerPostProcessorCommand _skuProcessorCommand;

        public MascotItemReceivedCollectRewardInteractor(
            IClanChallengesRewardService collectService,
            IMascotShowItemReceivedContext itemContext,
            ISkuHandlerPostProcessorCommand skuProcessorCommand)
        {
            _collectService = collectService;
            _itemContext = itemContext;
            _skuProcessorCommand = skuProcessorCommand;
        }

        public async Task<bool> Collect()
        {
            // The ids are read from the context on each call, not captured in the constructor, so
            // they reflect whatever the context holds when Collect runs.
            BundleModel collectionResult = await _collectService.Collect(_itemContext.ClanId, _itemContext.ChallengeId, _itemContext.RewardId);
            // A null result, the Empty sentinel and a bundle with no units at all are all treated
            // as a failed collection.
            if (collectionResult == null || collectionResult == BundleModel.Empty || collectionResult.AllSkuUnits.IsNullOrEmpty())
            {
                Log.Error($"Reward collecting failed. ClanId:{_itemContext.ClanId}. ChallengeId:{_itemContext.ChallengeId}. RewardId:{_itemContext.RewardId}");
                return false;
            }

            // Post-processing uses FilteredSkuUnits rather than AllSkuUnits. The check above only
            // proves AllSkuUnits is non-empty, so this subset can still be empty.
            BundleSkuUnitModel[] filteredSkuUnits = collectionResult.FilteredSkuUnits;
            if (filteredSkuUnits.IsNullOrEmpty())
            {
                Log.Warn($"Can not process ISkuHandlerPostProcessorCommand. collectionResult.FilteredSkuUnits IsNullOrEmpty");
            }
            else
            {
                await _skuProcessorCommand.Execute(filteredSkuUnits);
            }

            return true;
        }
    }
}
