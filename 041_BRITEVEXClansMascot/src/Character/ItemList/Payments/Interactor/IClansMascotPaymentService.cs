/*
 * Fetches payment page options asynchronously, and buys one option within a given view context,
 * with the task reporting success as a bool.
 */
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Model;

namespace BRITEVEX.ClansMascot.Character.ItemList.Payments.Interactor
{
    public interface IClansMascotPaymentService
    {
        Task<ClansMascotPaymentPageInfo[]> GetItemPrices();
        Task<bool> Buy(IViewContext viewContext, ClansMascotPaymentPageInfo paymentOption);
    }
}
