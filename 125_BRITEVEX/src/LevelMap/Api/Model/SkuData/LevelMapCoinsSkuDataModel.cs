/*
 * SKU data holding a coin amount as a double, read-only after construction.
 */
namespace BRITEVEX.LevelMap.Api.Model.SkuData
{
    public class LevelMapCoinsSkuDataModel : LevelMapSkuDataModelBase
    {
        public readonly double Amount;

        public LevelMapCoinsSkuDataModel(double amount)
        {
            Amount = amount;
        }
    }
}
