/*
 * Holds a milestone reward's sku id, plus the package ids and sku ids of its inner rewards in
 * matching order.
 */
namespace BRITEVEX.SlotoCardsV2.StarterKit.Model.Models
{
	public class StarterKitMilestoneRewardModel
	{
		public readonly int[] PackageIds;
		public readonly int SkuId;
		public readonly int[] InnerRewardsSkuIds;
	
		public StarterKitMilestoneRewardModel(int skuId, int[] packageIds, int[] innerRewardsSkuIds)
		{
			PackageIds = packageIds;
			SkuId = skuId;
			InnerRewardsSkuIds = innerRewardsSkuIds;
		}
	}
}
