/*
 * Declares image loading for the win popup. LoadImages takes an asset id, a bundle id and a
 * CancellationToken and completes with a bool. GetCustomImage and GetDefaultImage expose the two
 * image strings.
 */
using System.Threading;
using System.Threading.Tasks;
namespace BRITEVEX.ClansTournaments.WinPopupShared.Interactor
{
    public interface IClansWinPopupLoadImagesInteractor
    {
        Task<bool> LoadImages(string assetId,
                                string bundleId,
                                CancellationToken stopToken);

        string GetCustomImage { get; }
        string GetDefaultImage { get; }
    }
}
