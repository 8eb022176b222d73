// Stand-in for the framework's "open the payment page" command contract
// (BRITEVEX.Payments.API.Contracts.Command.IOpenPaymentPageCommand), implemented by 125's OpenPaymentPageCommand: the
// store's payment page opened for a controller, from a source; the task ends when the page is left.
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.PaymentPageFacelift.API.Command;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Payments.API.Contracts.Command
{
    public interface IOpenPaymentPageCommand
    {
        Task Execute(IControllerBase controller, TransactionSourceType source);

        /// <summary>Opens the payment page on one of its tabs.</summary>
        Task Execute(IControllerBase controller, TransactionSourceType source, PaymentPageTabs tab);
    }
}
