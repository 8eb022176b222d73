using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.Loading.Interactor
{
    /// <summary>
    /// Loads conversion assets; stopping the token gives false, not an exception.
    /// </summary>
    internal interface IConversionDuplicatesLoadingInteractor
    {
        /// <returns>
        /// True - if loading is completed,
        /// False - if task is cancelled
        /// </returns>
        Task<bool> LoadAssets(CancellationToken stopToken);
    }
}
