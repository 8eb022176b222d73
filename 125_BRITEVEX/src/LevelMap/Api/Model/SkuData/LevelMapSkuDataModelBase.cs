/*
 * Common abstract base for every SKU data model; it declares no members.
 */
namespace BRITEVEX.LevelMap.Api.Model.SkuData
{
    public abstract class LevelMapSkuDataModelBase
    {
    }
}
