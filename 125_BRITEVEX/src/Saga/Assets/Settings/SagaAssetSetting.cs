namespace BRITEVEX.Saga.Assets.Settings
{
    /// <summary>
    /// Defines dynamic asset settings for saga feature.
    /// </summary>
    public class SagaAssetSetting
    {
        /// <summary>
        /// All dynamic skus required for saga feature.
        /// </summary>
        public const string SkuAssetKey = "saga_dynamic_skus";

        /// <summary>
        /// All common assets required for saga feature.
        /// </summary>
        public const string CommonAssetKey = "saga_common_assets";
    }
}
