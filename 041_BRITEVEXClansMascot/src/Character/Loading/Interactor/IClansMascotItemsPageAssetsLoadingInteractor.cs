/*
 * Loads the items page assets with no tag, can be cancelled, and returns a bool for success.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ClansMascot.Character.Loading.Interactor
{
    internal interface IClansMascotItemsPageAssetsLoadingInteractor
    {
        Task<bool> LoadAssets(CancellationToken stopToken);
    }
}
