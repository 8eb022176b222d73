namespace BRITEVEX.Bundles.API.Model.Dto
{
    /// <summary>
    /// DTO class for Bundle description. 
    /// If bundle is part of another bundle, bundle will be empty.
    /// Client need to fetch bundle by id to get parent bundle info.
    /// </summary>
    public class BundleDto
    {
        // Id of bundle.
        public string id { get; set; }

        /// <summary>
        /// Display name of the bundle.
        /// </summary>
        public string name { get; set; }

        // Array of included skus.
        public BundleSkuUnitDto[] skuUnits { get; set; }
    }
}
