/*
 * One reward entry: SKU id, amount and raw SKU data.
 */
using SF.Common.Dto;
using BRITEVEX.SkuHandler.API.Dto;

namespace BRITEVEX.Tutorial.Api.Dto
{
	public class TutorialRewardDto : IDto
	{
		public string skuId;
		public double amount;
		public SkuDataDto skuData;
	}
}
