/*
 * Refreshes mascot info asynchronously with cancellation and reports success; it takes no clan id.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Common.Model;

namespace BRITEVEX.ClansMascot.ShowXPReceived.Interactor
{
    public interface IMascotShowXpReceivedInfoInteractor
    {
        
        Task<bool> UpdateMascotInfo(CancellationToken stopToken);
    }
}
