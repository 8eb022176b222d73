// The program's own contract: replaying a piggy break for a recovered purchase (125/PiggyBank's BreakPiggyFromRecoveryCommand implements it).
using System.Threading;
using BRITEVEX.Payments.API.Model;
using SF.Common.UI;

namespace BRITEVEX.PiggyBank.API.Command
{
    public interface IBreakPiggyBankFromRecoveryCommand
    {
        void Execute(IViewContext viewContext, PaymentRecoverInfo recoverInfo, CancellationToken cancellationToken);
    }
}
