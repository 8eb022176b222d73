/*
 * Contract for loading static assets by tag, with a boolean result and a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Trophies.Loading.Interactor
{
    public interface ITrophiesLoadingInteractor
    {
        Task<bool> LoadStaticAssets(string assetsTag, CancellationToken stopToken);
    }
}
