/*
 * Marker SKU data with no fields; its type alone identifies the data.
 */
namespace BRITEVEX.LevelMap.Api.Model.SkuData
{
    public class LevelMapFreePiggySkuDataModel : LevelMapSkuDataModelBase
    {
    }
}
