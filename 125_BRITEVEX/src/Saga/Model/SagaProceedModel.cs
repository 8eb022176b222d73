/*
 * Immutable holder for a reward id; Empty carries an empty string.
 */
using BRITEVEX.Saga.Dto;

namespace BRITEVEX.Saga.Model
{
	public class SagaProceedModel
	{
		public readonly string RewardId;

		public SagaProceedModel(string rewardId)
		{
			RewardId = rewardId;
		}

		public static readonly SagaProceedModel Empty = new SagaProceedModel(string.Empty);
	}
}
