/*
 * One reward: a SKU id, its SKU-specific data and a numeric result, plus a counter-based id that
 * serves as its hash code.
 */
using BRITEVEX.LevelMap.Api.Model.SkuData;

namespace BRITEVEX.LevelMap.Api.Model
{
  public class LevelMapRewardModel
  {
    public static readonly LevelMapRewardModel Empty = new LevelMapRewardModel(LevelMapSkuId.Unknown, (LevelMapSkuDataModelBase) LevelMapEmptySkuDataModel.Instance, 0.0);
    private static int idIncrement = 0;
    public readonly LevelMapSkuId SkuId;
    public readonly LevelMapSkuDataModelBase SkuDataModel;
    public readonly double RewardResult;
    private readonly int _uniqueModelId;

    public LevelMapRewardModel(
      LevelMapSkuId skuId,
      LevelMapSkuDataModelBase skuData,
      double rewardResult)
    {
      this.SkuId = skuId;
      this.SkuDataModel = skuData;
      this.RewardResult = rewardResult;
      // Pre-increments a static counter shared by all instances. Hash codes therefore follow
      // construction order, not SkuId, SkuDataModel or RewardResult.
      this._uniqueModelId = ++LevelMapRewardModel.idIncrement;
    }

    public override int GetHashCode()
    {
      return this._uniqueModelId;
    }
  }
}
