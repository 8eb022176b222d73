using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Loading.Interactor
{
    /// <summary>
    /// Loads recompletion assets; returns false when cancelled.
    /// </summary>
    internal interface IAlbumRecompletionLoadingInteractor
    {
        /// <returns>
        /// True - if loading is completed,
        /// False - if task is cancelled
        /// </returns>
        Task<bool> LoadAssets(CancellationToken stopToken);
    }
}
