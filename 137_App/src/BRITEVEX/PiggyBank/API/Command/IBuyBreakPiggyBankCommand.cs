// The piggy bank's purchase-and-break command contract (125's BuyBreakPiggyBankCommand implements it).
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.PiggyBank.API.Command
{
    public interface IBuyBreakPiggyBankCommand
    {
        /// <summary>
        /// Buys and breaks the piggy bank; true once it is bought. The piggy is read again first when the player tapped
        /// it (isPiggyBankButtonClick, the implementation's refresh); isDailyBonusSubscription is its silent.
        /// </summary>
        Task<bool> Execute(IControllerBase controller, bool isPiggyBankButtonClick = true, bool isDailyBonusSubscription = true,
            TransactionSourceType transactionSourceType = TransactionSourceType.PiggyBankPopup);
    }
}
