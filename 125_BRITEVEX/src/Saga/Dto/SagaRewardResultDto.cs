/*
 * One reward result: an sku id that defaults to the string "0", its data and a result string.
 */
using SF.Common.Dto;
using BRITEVEX.SkuHandler.API.Dto;

namespace BRITEVEX.Saga.Dto
{
	public class SagaRewardResultDto : IDto
	{
		public string skuId="0";
		public SkuDataDto data;
		public string result;
	}
}
