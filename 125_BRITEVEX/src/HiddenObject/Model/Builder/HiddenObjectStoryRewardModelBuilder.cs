/*
 * Turns card packages and bundles into a story reward model. Coins are the summed Amount of every
 * filtered SKU unit with SkuId "0" across all bundles. With at least one package, the counts come
 * from the first package, while rarity and card type are the highest across all packages. Without
 * packages only coins are set, with type zero.
 */
namespace BRITEVEX.HiddenObject.Model.Builder
{
    using System.Linq;
    using BRITEVEX.Bundles.API.Model;
    using BRITEVEX.SkuHandler.API.Model.Data;
    using BRITEVEX.SlotoCards.API.Model;

    public class HiddenObjectStoryRewardModelBuilder
    {
        public HiddenObjectStoryRewardModel Build(AllPackagesInfoModel slotocardPackages, BundleModel[] bundles)
        {
            var coins = bundles.SelectMany(bundle => bundle.FilteredSkuUnits.Where(unit => unit.SkuId == "0"))
                .Select(skuUnitModel => (SkuDataAmountModel)skuUnitModel.Data).Sum(m => m.Amount);

            if(slotocardPackages.Info.Any())
            {
                var package = slotocardPackages.Info[0];

                var rareness = slotocardPackages.Info.Max(p => p.Rareness);
                var type = (SlotoCardType) slotocardPackages.Info.Max(i => i.CardTypes.Max(ct => (int)ct.Type));

                return new HiddenObjectStoryRewardModel
                {
                    CoinsReward = (long) coins,
                    SlotocardsReward = package.TotalCount,
                    SlotocardsRarity = rareness,
                    SlotocardsType = type,
                    SlotocardWithMaxRarity = package.Count
                };                
            }

            return new HiddenObjectStoryRewardModel
            {
                CoinsReward = (long) coins,
                SlotocardsType = 0
            };
        }
    }
}
