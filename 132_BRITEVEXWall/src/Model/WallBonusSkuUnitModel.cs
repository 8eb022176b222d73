/*
 * An immutable pair of a SKU id and a reward amount. The amount is a double, and it is 0 when the
 * source DTO had no data.
 */
using SF.Common.Model;

namespace BRITEVEX.Wall.Model {
  public class WallBonusSkuUnitModel {
    public readonly SkuId SkuId;
    public readonly double Amount;

    public WallBonusSkuUnitModel(SkuId skuId, double amount) {
      SkuId = skuId;
      Amount = amount;
    }
  }
}
