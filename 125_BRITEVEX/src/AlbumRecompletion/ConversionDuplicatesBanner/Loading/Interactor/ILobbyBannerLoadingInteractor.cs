using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Loading.Interactor
{
    /// <summary>
    /// Loads banner assets; returns false when cancelled.
    /// </summary>
    internal interface ILobbyBannerLoadingInteractor
    {
        /// <returns>
        /// True - if loading is completed,
        /// False - if task is cancelled
        /// </returns>
        Task<bool> LoadAssets(CancellationToken stopToken);
    }
}
