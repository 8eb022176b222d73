/*
 * Loads an album's state asynchronously by album id.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
    public interface ILoadAlbumCommand
    {
        /// <summary>
        /// Only albumId is required: iteration and repeatableAlbumDifficulty default to -1,
        /// shouldTriggerPostTasks to true, the other flags to false.
        /// </summary>
        Task<AlbumState> Execute(int albumId, int iteration = -1, bool forceUpdate = false, bool ignoreShiny = false, bool mergeIterations = false,
            bool shouldTriggerPostTasks = true, int repeatableAlbumDifficulty = -1, bool useRepeatableAlbumDifficulty = false);
    }
}
