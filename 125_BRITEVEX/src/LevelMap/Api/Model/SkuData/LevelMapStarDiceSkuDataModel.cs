/*
 * SKU data holding a duration as a long, read-only after construction.
 */
namespace BRITEVEX.LevelMap.Api.Model.SkuData
{
    public class LevelMapStarDiceSkuDataModel : LevelMapSkuDataModelBase
    {
        public readonly long Duration;

        public LevelMapStarDiceSkuDataModel(long duration)
        {
            Duration = duration;
        }
    }
}
