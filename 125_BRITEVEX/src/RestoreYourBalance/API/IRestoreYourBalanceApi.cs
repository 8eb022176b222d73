using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.RestoreYourBalance.Model;
using BRITEVEX.RestoreYourBalance.Tracking;

namespace BRITEVEX.RestoreYourBalance.API
{
	public interface IRestoreYourBalanceApi
	{
		/// <summary>
		/// Reports a declined offer together with its reason.
		/// </summary>
		Task<object> SendDeclineOffer(RestoreYourBalanceModel model, OfferDeclineReason declineReason);

		/// <summary>
		/// Sends a bought offer's store purchase to be verified; the service restores the balance.
		/// </summary>
		Task<RestoreYourBalanceBuyResponse> BuyOffer(RestoreYourBalanceModel model, long pageAttributeId, IDictionary<string, string> purchase);
	}
}
