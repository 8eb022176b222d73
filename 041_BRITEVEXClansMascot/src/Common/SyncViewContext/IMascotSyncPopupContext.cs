using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;

namespace BRITEVEX.ClansMascot.Common.SyncViewContext
{
    /// <summary>
    /// Provides regular view context for popups while
    /// showing new items received.
    /// </summary>
    
    public interface IMascotSyncPopupContext
    {
        /// <summary>
        /// Wait for this before using ViewContext; false means the popup should not show.
        /// </summary>
        Task<bool> WaitSyncedContextCanShow(CancellationToken stopToken);
        IViewContext ViewContext { get; }
    }
}
