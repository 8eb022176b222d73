/*
 * Wraps an array of SkuModel rewards; Empty holds a zero-length array rather than null.
 */
using BRITEVEX.SkuHandler.API.Model;

namespace BRITEVEX.Saga.Model
{
	public class SagaRewardsModel
	{
		public SagaRewardsModel(SkuModel[] rewards)
		{
			Rewards = rewards;
		}

		public readonly SkuModel[] Rewards;

		public static readonly SagaRewardsModel Empty = new SagaRewardsModel(new SkuModel[0]);
	}
}
