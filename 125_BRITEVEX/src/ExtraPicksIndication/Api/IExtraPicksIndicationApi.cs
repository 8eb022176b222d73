/*
 * Fetches extra picks rewards for a payment page type and an array of option ids, both passed as
 * ints.
 */
using System.Threading.Tasks;
using BRITEVEX.ExtraPicksIndication.Model.Dto;

namespace BRITEVEX.ExtraPicksIndication.Api
{
	public interface IExtraPicksIndicationApi
	{
		Task<ExtraPicksRewardsDto> GetPaymentRewards(int paymentPageType, int[] optionIds);
	}
}
