using System.Linq;
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.PlayerProfile.Stash.Model.Builder
{
    /// <summary>
    /// Gives each starter kit of the stash the cards its packs hold (from the cards feature's description of the
    /// packs), one entry per kind of card in the pack's order, named in lower case as the card artwork is.
    /// </summary>
    public class StarterKitCollectiblesModelBuilder
    {
        public void Build(AllPackagesInfoDto packagesInfo, StashPageModel stashPageModel)
        {
            var packages = packagesInfo?.info ?? new PackageInfoDto[0];
            foreach (var item in stashPageModel.Items.Where(i => i.Rewards != null))
            {
                item.TooltipItems = item.Rewards
                    .Where(r => r.SkuData.PackageId != 0)
                    .SelectMany(r => packages.Where(p => p.packageId == r.SkuData.PackageId))
                    .SelectMany(p => p.cardTypes ?? new CardTypeDto[0])
                    .Where(c => !string.IsNullOrEmpty(c.typeName))
                    .Select(c => new StashItemTooltipModel(c.typeName.ToLower(), c.totalCount))
                    .ToList();
            }
        }
    }
}
