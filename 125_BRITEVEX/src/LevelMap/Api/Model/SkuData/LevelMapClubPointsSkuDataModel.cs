/*
 * SKU data holding a club points amount as a double, read-only after construction.
 */
namespace BRITEVEX.LevelMap.Api.Model.SkuData
{
    public class LevelMapClubPointsSkuDataModel : LevelMapSkuDataModelBase
    {
        public readonly double Amount;

        public LevelMapClubPointsSkuDataModel(double amount)
        {
            Amount = amount;
        }
    }
}
