/*
 * Preloads the milestone starter kit's case images using only the short stash item list. Execute
 * takes the first item with the milestone SKU id and a non-null asset id, then preloads
 * MilestoneIds under that asset id. It returns true whether or not anything was loaded.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Linq.Extras;
using Monosyne.Ext;
using BRITEVEX.PlayerProfile.Stash.Common;
using BRITEVEX.PlayerProfile.Stash.Model;

namespace BRITEVEX.PlayerProfile.Stash.Command
{
    public class LoadStarterKitEssentialAssetsCommand
    {
        private const long MilestoneStarterKitSkuId = 223;

        private readonly StarterKitDynamicAssetsProvider _starterKitDynamicAssetsProvider;
        private readonly StarterKitDynamicAssetsConfig _starterKitDynamicAssetsConfig;
        
        public LoadStarterKitEssentialAssetsCommand(
            StarterKitDynamicAssetsProvider starterKitDynamicAssetsProvider,
            StarterKitDynamicAssetsConfig starterKitDynamicAssetsConfig)
        {
            _starterKitDynamicAssetsProvider = starterKitDynamicAssetsProvider;
            _starterKitDynamicAssetsConfig = starterKitDynamicAssetsConfig;
        }

        public async Task<bool> Execute(StashItemsShortModel data, CancellationToken cancellationToken)
        {
            // Items with a null AssetId are skipped here and an empty string is rejected just
            // below, so the provider only receives a non-empty asset id.
            var milestoneItem = data.Items.Where(i => (long)i.SkuId == MilestoneStarterKitSkuId && i.AssetId != null).FirstOrDefault();
            if (milestoneItem != null)
            {
                var parentAssetId = milestoneItem.AssetId;
                if (!parentAssetId.IsNullOrEmpty())
                {
                    await _starterKitDynamicAssetsProvider.PreloadAssets(parentAssetId, _starterKitDynamicAssetsConfig.MilestoneIds, cancellationToken);
                }
            }
            
            return true;
        }
    }
}
