/*
 * Loads the assets chosen by a resource tag, can be cancelled, and reports success as a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ClansMascot.Character.Loading.Interactor
{
    internal interface IClansMascotAssetsLoadingInteractor
    {
        Task<bool> LoadAssets(string resourceTag, CancellationToken stopToken);
    }
}
