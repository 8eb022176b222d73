namespace BRITEVEX.Bundles.API.Model.Dto
{
    /// <summary>
    /// DTO class for internal sku description object. Not a full sku description.
    /// </summary>
    public class BundleSkuUnitDto
    {
        // Id of sku unit 
        public string id { get; set; }

        /// <summary>
        /// Id of the full SKU that this unit refers to.
        /// </summary>
        public string skuId { get; set; }

        public int multiplier { get; set; }

        /// <summary>
        /// Raw SKU data. It is converted to SkuDataDto by reading its string form as JSON.
        /// </summary>
        public dynamic data { get; set; }
    }
}
