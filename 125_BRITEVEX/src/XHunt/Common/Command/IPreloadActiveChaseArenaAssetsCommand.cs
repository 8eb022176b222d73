/*
 * Preloads the active chase's arena assets, can be cancelled, and completes with a unit value.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Common.Command
{
    public interface IPreloadActiveChaseArenaAssetsCommand
    {
        Task<Monosyne.Unit> Execute(CancellationToken cancellationToken);
    }
}
