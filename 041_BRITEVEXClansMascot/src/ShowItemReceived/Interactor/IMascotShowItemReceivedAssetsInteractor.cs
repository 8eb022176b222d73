/*
 * Loads the item-received assets, can be cancelled, and reports success as a bool.
 */
using System.Threading.Tasks;
using System.Threading;

namespace BRITEVEX.ClansMascot.ShowItemReceived.Interactor
{
    public interface IMascotShowItemReceivedAssetsInteractor
    {
        Task<bool> LoadMascotItemReceivedAssets(CancellationToken stopToken);
    }
}
