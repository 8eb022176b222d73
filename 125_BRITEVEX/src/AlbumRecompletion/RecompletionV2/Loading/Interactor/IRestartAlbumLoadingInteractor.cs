using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.AlbumRecompletion.RecompletionV2.Loading.Interactor
{
    /// <summary>
    /// Loads restart assets; returns false when cancelled.
    /// </summary>
    internal interface IRestartAlbumLoadingInteractor
    {
        /// <returns>
        /// True - if loading is completed,
        /// False - if task is cancelled
        /// </returns>
        Task<bool> LoadAssets(CancellationToken stopToken);
    }
}
