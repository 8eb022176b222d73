/*
 * Loads the XP-received popup assets, can be cancelled, and reports success as a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ClansMascot.ShowXPReceived.Interactor
{
    
    public interface IMascotShowXpReceivedAssetsInteractor
    {
        Task<bool> LoadMascotXpReceivedAssets(CancellationToken disposeToken);
    }
}
