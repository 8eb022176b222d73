/*
 * Holds the reward results returned after proceeding a step, with lookups for the first SicBo or
 * jackpot wheel result.
 */
using BRITEVEX.Adventures.API.Dto;
using System.Linq;

namespace BRITEVEX.Adventures.Model
{
	public class ProceedResultModel
	{
		public readonly RewardResultModel[] RewardResults;

		/// <summary>
		/// Empty and Failed are distinct instances with no results. Validity is a reference check
		/// against both, so a real model with zero results still counts as valid.
		/// </summary>
		public bool IsModelValid
		{
			get { return this != Empty && this != Failed; }
		}

		public ProceedResultModel(RewardResultModel[] rewardResults)
		{
			RewardResults = rewardResults;
		}

		protected ProceedResultModel()
		{
		}

		public RewardResultModel GetSicBoRewardResult()
		{
			return RewardResults.FirstOrDefault(rr => rr.SkuId == AdventuresRewardSkuIdType.SicBo);
		}

		public RewardResultModel GetJackpotWheelRewardResult()
		{
			return RewardResults.FirstOrDefault(rr => rr.SkuId == AdventuresRewardSkuIdType.JackpotWheel);
		}

		public static readonly ProceedResultModel Empty = new ProceedResultModel();
		public static readonly ProceedResultModel Failed = new ProceedResultModel();
	}
}
