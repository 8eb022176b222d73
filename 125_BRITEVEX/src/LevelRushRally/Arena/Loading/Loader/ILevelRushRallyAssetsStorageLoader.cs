/*
 * Loads assets described by a parameters object, given a cancellation token, and reports the
 * outcome as a bool.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.LevelRushRally.Arena.Loading.Loader.Parameters;

namespace BRITEVEX.LevelRushRally.Arena.Loading.Loader
{
    public interface ILevelRushRallyAssetsStorageLoader
    {
        Task<bool> Load(LevelRushRallyAssetsStorageLoaderParameters parameters, CancellationToken token);
    }
}
