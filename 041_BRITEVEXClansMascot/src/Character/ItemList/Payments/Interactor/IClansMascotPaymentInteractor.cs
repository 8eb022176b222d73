/*
 * Internal payment operations: read the payment page options synchronously, and buy one chosen
 * option in a view context, with the task reporting success.
 */
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Model;

namespace BRITEVEX.ClansMascot.Character.ItemList.Payments.Interactor
{
    internal interface IClansMascotPaymentInteractor
    {
        ClansMascotPaymentPageInfo[] GetPaymentInfo();
        Task<bool> Buy(IViewContext viewContext, ClansMascotPaymentPageInfo paymentOption);
    }
}
