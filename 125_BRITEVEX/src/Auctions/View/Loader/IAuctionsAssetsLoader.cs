/*
 * Loads assets for a flow with cancellation; the extra asset ids are optional and default to null.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Auctions.View.Loader
{
    public interface IAuctionsAssetsLoader
    {
        Task<bool> Load(string flowName, CancellationToken token, string[] additionalAssetsIds = null);
    }
}
