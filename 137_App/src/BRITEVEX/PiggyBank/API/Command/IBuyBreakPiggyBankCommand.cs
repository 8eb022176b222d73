// The piggy bank's purchase-and-break command contract (125's BuyBreakPiggyBankCommand implements it).
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.PiggyBank.API.Command
{
    public interface IBuyBreakPiggyBankCommand
    {
        /// <summary>Buys and breaks the piggy bank; true once it is bought.</summary>
        Task<bool> Execute(IControllerBase controller, bool refresh = true, bool silent = true,
            TransactionSourceType transactionSourceType = TransactionSourceType.PiggyBankPopup);
    }
}
