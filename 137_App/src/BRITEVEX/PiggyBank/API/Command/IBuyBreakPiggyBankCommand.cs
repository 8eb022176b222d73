using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.PiggyBank.API.Command
{
    /// <summary>Buys and breaks the piggy bank from a controller (the reward piggy bank's payment page).</summary>
    public interface IBuyBreakPiggyBankCommand
    {
        Task Execute(IControllerBase controller, bool isReward, bool showPaymentPage, TransactionSourceType source);
    }
}
