// The program's own contract: breaking the piggy banks for coins a reward granted (125/PiggyBank's BreakPiggyFromRewardCommand; the level map's free piggy reward).
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;

namespace BRITEVEX.PiggyBank.API.Command
{
    public interface IBreakPiggyFromRewardCommand
    {
        Task Execute(double piggyCoinsAmount, double pinataCoinsAmount, IViewContext viewContext, CancellationToken stopToken);
    }
}
