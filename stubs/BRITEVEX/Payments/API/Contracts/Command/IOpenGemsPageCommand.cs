// Stand-in for the framework's "open the gems page" command contract
// (BRITEVEX.Payments.API.Contracts.Command.IOpenGemsPageCommand), implemented by 125's
// OpenGemsPaymentPageFaceliftCommand: the payment page opened on its gems tab for a controller, from a source (an
// in-app to show first, when one is named); the task ends when the page is left.
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Payments.API.Contracts.Command
{
    public interface IOpenGemsPageCommand
    {
        Task Execute(ControllerBase controller, TransactionSourceType sourceType, string inAppId = "");
    }
}
