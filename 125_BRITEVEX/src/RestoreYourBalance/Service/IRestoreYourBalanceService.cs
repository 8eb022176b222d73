/*
 * Disposable restore-your-balance service. It sends an offer decline with its reason and payment
 * page id, returns the last unhandled model, and raises RestoreYourBalanceReceived.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.RestoreYourBalance.Model;
using BRITEVEX.RestoreYourBalance.Tracking;

namespace BRITEVEX.RestoreYourBalance.Service
{
	public interface IRestoreYourBalanceService : IDisposable
	{
		Task SendDeclineOffer(RestoreYourBalanceModel model, OfferDeclineReason declineReason, string paymentPageId);

		RestoreYourBalanceModel GetLastUnhandledModel();

		event Action RestoreYourBalanceReceived;
	}
}
