/*
 * SKU data holding a duration as a long, read-only after construction.
 */
namespace BRITEVEX.LevelMap.Api.Model.SkuData
{
    public class LevelMapLevelBoomSkuDataModel : LevelMapSkuDataModelBase
    {
        public readonly long Duration;

        public LevelMapLevelBoomSkuDataModel(long duration)
        {
            Duration = duration;
        }
    }
}
