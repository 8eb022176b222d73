using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Service;

namespace BRITEVEX.Auctions.Cache
{
    /// <summary>
    /// Cache for the latest collected items. Is set only from <see cref="IAuctionsService.ItemCollected"/> event and
    /// has latest collected winner item while he is able to promote it.
    /// </summary>
    public interface IAuctionsCollectedItemCache
    {
        /// <summary>
        /// Set only from the ItemCollected handler.
        /// </summary>
        AuctionsItemCollectedModel Item { get; set; }

        bool HasItem { get; }

        void Clear();
    }
}
