/*
 * Preloads and caches the image URLs a starter kit needs, using the kit list stored under the
 * "starter-kit" key of the profile page data. Card images are resolved under the first kit's
 * parent asset id, and the milestone case images under the first kit's own asset id. Both go
 * through StarterKitDynamicAssetsProvider, which keeps the resolved URLs for later lookup by name.
 * Missing data or an empty kit list ends the call early with Unit.Nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.PlayerProfile.Stash.Common;
using BRITEVEX.PlayerProfile.Stash.Model.Dto.StarterKit;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PlayerProfile.Stash.Model.Dto;
using BRITEVEX.SlotoCards.API.Model;
using XLog;

namespace BRITEVEX.PlayerProfile.Stash.Command
{
    public class LoadStarterKitAssetsCommand
    {
        private readonly StarterKitDynamicAssetsProvider _starterKitDynamicAssetsProvider;
        private readonly StarterKitDynamicAssetsConfig _starterKitDynamicAssetsConfig;
        private static readonly Logger Log = LogManager.Default.GetLogger("LoadStarterKitAssetsCommand");
        private const string CardsPrefix = "card_";
        
        public LoadStarterKitAssetsCommand(StarterKitDynamicAssetsProvider starterKitDynamicAssetsProvider, StarterKitDynamicAssetsConfig starterKitDynamicAssetsConfig)
        {
            _starterKitDynamicAssetsProvider = starterKitDynamicAssetsProvider;
            _starterKitDynamicAssetsConfig = starterKitDynamicAssetsConfig;
        }

        public async Task<Unit> Execute(PlayerProfilePageData data, CancellationToken cancellationToken)
        {
            var balanceList = data.GetData<PlayerProfileStashBalanceDataDto>("starter-kit");
            if (balanceList != null && balanceList.kits != null)
            {
                var assetIds = new List<string>();
                // Both lists hold one entry per kit in the same order, and only their first
                // entries are used below.
                var packageAssetIds = balanceList.kits.ToList().Select(k => k.clientInfo.parentAssetId.ToString()).ToList();
                var assetNames = balanceList.kits.ToList().Select(k => k.clientInfo.assetId.ToString()).ToList();

                if (!packageAssetIds.Any())
                {
                    Log.Info("StarterKitDynamicAssetsProvider hasn't been preloaded, no suitable data");

                    return Unit.Nothing;
                }
                
                // Adds one name per SlotoCardType member, made of the config prefix plus the
                // lowercased member name, so a member named Foo gives card_foo.
                Enum.GetNames(typeof(SlotoCardType)).ToList().ForEach(t => assetIds.Add(_starterKitDynamicAssetsConfig.CardsPrefix + t.ToLower()));
                assetIds.AddRange(_starterKitDynamicAssetsConfig.AdditionalCardsIds);
                
                var cardsAssetId = packageAssetIds.FirstOrDefault();
                var milestoneAssetId = assetNames.FirstOrDefault();
                 
                // The two preloads run one after the other: card names under the parent asset id,
                // then the case images under the kit's asset id.
                await _starterKitDynamicAssetsProvider.PreloadAssets(cardsAssetId, assetIds.ToArray(), cancellationToken);
                await _starterKitDynamicAssetsProvider.PreloadAssets(milestoneAssetId, _starterKitDynamicAssetsConfig.MilestoneIds, cancellationToken);
            }
            
            return Unit.Nothing;
        }
    }
}
