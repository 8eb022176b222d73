/*
 * Payment logic: it loads the extra pick option, sets whether gems came from an offer, and makes a
 * purchase that reports success.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.UI;

namespace BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Interactor
{
    internal interface IElevatorPaymentsInteractor
    {
        Task<Unit> LoadExtraPickPaymentOption(CancellationToken token);
        void SetGemsPurchasedFromOffer(bool value);
        Task<bool> MakePurchase(IViewContext viewContext, CancellationToken cancellationToken);
    }
}
