/*
 * Loads the main mascot assets, can be cancelled, and reports success as a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ClansMascot.Character.Loading.Interactor
{
    internal interface IClansMascotMainAssetsLoadingInteractor
    {
        Task<bool> LoadClansMascotAssets(CancellationToken stopToken);
    }
}
