/*
 * SKU data with no fields, exposed through a public static Instance field that is not readonly.
 */
namespace BRITEVEX.LevelMap.Api.Model.SkuData
{
    public class LevelMapEmptySkuDataModel : LevelMapSkuDataModelBase
    {
        public static LevelMapEmptySkuDataModel Instance = new LevelMapEmptySkuDataModel();
    }
}
