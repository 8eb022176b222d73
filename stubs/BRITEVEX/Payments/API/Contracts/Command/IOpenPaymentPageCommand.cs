// Stand-in for the framework's "open the payment page" command contract
// (BRITEVEX.Payments.API.Contracts.Command.IOpenPaymentPageCommand), implemented by 125's OpenPaymentPageCommand: the
// store's payment page opened for a controller, from a source, on one of its tabs (an in-app to show first, when one
// is named); the task ends when the page is left, with what was bought.
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.PaymentPageFacelift.API.Command;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Payments.API.Contracts.Command
{
    public interface IOpenPaymentPageCommand
    {
        Task<PaymentPageResult> Execute(IControllerBase controller, TransactionSourceType source,
            PaymentPageTabs startTab = PaymentPageTabs.ComfortZone, string inAppId = "");
    }
}
