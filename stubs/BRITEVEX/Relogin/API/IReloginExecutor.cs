// Stand-in for the relogin API's BRITEVEX.Relogin.API.IReloginExecutor, which 097's BaseReloginExecutor implements and
// its ReloginCommand runs: one silent re-login, asked for by a named source.
using System.Threading.Tasks;

namespace BRITEVEX.Relogin.API
{
    public interface IReloginExecutor
    {
        Task Execute(string source);
    }
}
