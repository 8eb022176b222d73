using BRITEVEX.SkuHandler.API.Model;

namespace BRITEVEX.SlotoStore.Core.Model.PaymentPage
{
    /// <summary>
    /// One SKU of an option's bundle, in its latest state.
    /// </summary>
    public class SlotoStoreBundleItemModel
    {
        public readonly SkuModel CurrentSkuState;

        public SlotoStoreBundleItemModel(SkuModel currentSkuState)
        {
            CurrentSkuState = currentSkuState;
        }
    }
}
