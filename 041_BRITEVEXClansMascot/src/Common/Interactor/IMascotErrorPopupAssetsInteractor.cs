/*
 * Loads the error popup assets, can be cancelled, and reports success.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ClansMascot.Common.Interactor
{
    public interface IMascotErrorPopupAssetsInteractor
    {
        Task<bool> LoadAssets(CancellationToken stopToken);
    }
}
