/*
 * One reward: its SKU id, its SKU data, and a bonus id whose presence marks the reward as granted.
 */
using SF.Common.Dto;
using SF.Common.Model;

namespace BRITEVEX.CasinoGuard.Dto.Service
{
	public class CasinoGuardChallengeRewardDto : IDto
	{
		public SkuId skuId;
		public CasinoGuardSkuDataDto data;
		public string bonusId;
	}
}
