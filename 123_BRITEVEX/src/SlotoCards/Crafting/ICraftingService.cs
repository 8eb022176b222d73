using System.Threading.Tasks;
using BRITEVEX.SlotoCards.Crafting.Model;

namespace BRITEVEX.SlotoCards.Crafting
{
    /// <summary>
    /// Crafting service. Each Refresh method loads data, and the matching property holds the last
    /// result, which may be null.
    /// </summary>
    public interface ICraftingService
    {
        /// <returns>Awaitable task.</returns>
        Task RefreshCraftingPreviewInfo(int collectionId);

        /// <returns>Last craft preview info service had read (could be null).</returns>
        CraftingPreviewCollectionModel CraftingPreviewCollectionModel { get; }

        /// <returns>Is ability to view craft preview timer.</returns>
        bool IsTimerInfoAvailable { get; }

        /// <returns>Is game menu is available for user (against server).</returns>
        bool IsGameAvailable { get; }

        /// <returns>Was there in process exceptions.</returns>
        bool CraftingPreviewHasErrors { get; }

        /// <returns>Awaitable task.</returns>
        Task RefreshCraftingWheelInfo(int idWheel, int collectionId);

        /// <returns>Last craft wheel info service had read (could be null).</returns>
        CraftingWheelModel WheelModel { get; }

        /// <returns>Awaitable task.</returns>
        Task RefreshCraftingPlayInfo(long wheelId, int[] cardsId, int collectionId);

        /// <returns>Last craft play info service had read (could be null).</returns>
        CraftingPlayInfoModel PlayModel { get; }
    }
}
