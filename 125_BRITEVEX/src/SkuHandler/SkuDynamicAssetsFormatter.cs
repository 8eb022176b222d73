/*
 * Builds asset keys for a SKU by filling the {skuUniqueId} placeholder in either a text template
 * or a reward template. Both public methods share FormatSku, which picks the value to fill in from
 * the SKU id.
 */
namespace BRITEVEX.SkuHandler
{
    using API.Model;
    using API.Model.Data;
    public class SkuDynamicAssetsFormatter
    {
        private const string SkuUniqueIdDynamicField = "{skuUniqueId}";

        private const string SkuTextTemplate = "sku_text_" + SkuUniqueIdDynamicField;
        private const string SkuRewardTemplate = "sku_reward_" + SkuUniqueIdDynamicField;

        public string FormatTextSku(SkuModel sku)
        {
            return FormatSku(sku, SkuTextTemplate);
        }

        public string FormatRewardSku(SkuModel sku)
        {
            return FormatSku(sku, SkuRewardTemplate);
        }

        /// <summary>
        /// Three SkuIds get the SkuId, an underscore and a value read from their typed SKU data;
        /// for example, SkuId "64" with MachineId 7 gives "sku_text_64_7". Any other SKU uses its
        /// UniqueId as it stands. A null UniqueId makes Replace remove the placeholder, which
        /// leaves "sku_text_".
        /// </summary>
        private string FormatSku(SkuModel sku, string template)
        {
            var additions = string.Empty;

            switch (sku.SkuId)
            {
                case "64":
                    var machineId = sku.GetData<SkuDataGameManiaModel>().MachineId;
                    additions = sku.SkuId + "_" + machineId;
                    break;
                case "43":
                    var packageId = sku.GetData<SkuDataSlotoCardModel>().PackageId;
                    additions = sku.SkuId + "_" + packageId;
                    break;
                case "200002": 
                    var heroId = sku.GetData<SkuDataHeroMiniGameModel>().HeroId;
                    additions = sku.SkuId + "_" + heroId;
                    break;
                default:
                    additions = sku.UniqueId;
                    break;
            }

            return template.Replace(SkuUniqueIdDynamicField, additions);
        }
    }
}
