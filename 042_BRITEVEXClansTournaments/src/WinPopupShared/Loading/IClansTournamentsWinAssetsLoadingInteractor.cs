using System.Threading;
using System.Threading.Tasks;
namespace BRITEVEX.ClansTournaments.WinPopupShared.Loading
{
    public interface IClansTournamentsWinAssetsLoadingInteractor
    {
        /// <summary>
        /// Loads the win popup assets; the result reports success.
        /// </summary>
        Task<bool> LoadClansTournamentsWinAssets(CancellationToken stopToken);
    }
}
