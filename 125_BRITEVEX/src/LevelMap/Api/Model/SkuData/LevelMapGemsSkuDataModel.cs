/*
 * SKU data holding a gem amount as a double, read-only after construction.
 */
namespace BRITEVEX.LevelMap.Api.Model.SkuData
{
    public class LevelMapGemsSkuDataModel : LevelMapSkuDataModelBase
    {
        public readonly double Amount;

        public LevelMapGemsSkuDataModel(double amount)
        {
            Amount = amount;
        }
    }
}
