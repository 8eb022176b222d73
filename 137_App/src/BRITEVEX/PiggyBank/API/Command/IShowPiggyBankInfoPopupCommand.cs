// The program's own contract: the piggy bank info popup (125/PiggyBank's ShowPiggyBankInfoPopupCommand implements it).
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.PiggyBank.API.Command
{
    public interface IShowPiggyBankInfoPopupCommand
    {
        Task<bool> Execute(UIControllerBase controller, double amount, bool trsEnabled);
    }
}
