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
	}
}
