/*
 * Pairs one SKU model with a writable package size index that defaults to 0.
 */
using BRITEVEX.SkuHandler.API.Model;

namespace BRITEVEX.SlotoStore.ViewModel.Tiles.Info.Benefits
{
    public class SlotoStoreBenefitInfo
    {
        public readonly SkuModel SkuModel;
        public int PackageSizeIndex;

        public SlotoStoreBenefitInfo(SkuModel skuModel)
        {
            SkuModel = skuModel;
        }
    }
}
