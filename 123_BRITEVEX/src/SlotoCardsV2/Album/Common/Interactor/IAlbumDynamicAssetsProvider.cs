/*
 * Resolves an album's cover and two background image URLs asynchronously, each keyed by album id
 * and iteration.
 */
using System;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    public interface IAlbumDynamicAssetsProvider
    {
        /// <summary>
        /// Only the cover lookup takes an isArchive flag, which defaults to false.
        /// </summary>
        Task<String> GetAlbumCoverUrl(int albumId, int iteration, bool isArchive = false);
        Task<String> GetPrimaryAlbumBgUrl(int albumId, int iteration);
        Task<String> GetSecondaryAlbumBgUrl(int albumId, int iteration);
    }
}
