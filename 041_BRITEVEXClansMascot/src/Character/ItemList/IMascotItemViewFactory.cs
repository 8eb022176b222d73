using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Character.ItemList.View;

namespace BRITEVEX.ClansMascot.Character.ItemList
{
    /// <summary>
    /// Factory for creating mascot item views.
    /// </summary>
    public interface IMascotItemViewFactory
    {
        /// <summary>
        /// Creates a clan mascot item view by item ID
        /// </summary>
        /// <param name="itemId">Item ID</param>
        /// <returns>Clan mascot item view</returns>
        IClanMascotItemView Create(string itemId);

        /// <summary>
        /// Creates a clan mascot item view by item ID in asynchronous way
        /// </summary>
        /// <param name="itemId">Item ID</param>
        /// <param name="token">Cancellation token</param>
        /// <returns>Clan mascot item view</returns>
        Task<IClanMascotItemView> CreateAsync(string itemId, CancellationToken token);
    }
}
