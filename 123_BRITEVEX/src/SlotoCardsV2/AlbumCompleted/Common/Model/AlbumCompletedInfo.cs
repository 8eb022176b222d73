/*
 * Immutable display data for one completed album, built by the info factory and passed to the load
 * handlers after loading.
 */
using BRITEVEX.SkuHandler.API.Model;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model
{
    internal class AlbumCompletedInfo
    {
        public AlbumCompletedInfo(int albumId, int iteration, string coverUrl, bool isShiny, double coinsReward, SkuModel[] skuUnits)
        {
            AlbumId = albumId;
            Iteration = iteration;
            CoverUrl = coverUrl;
            IsShiny = isShiny;
            CoinsReward = coinsReward;
            SkuUnits = skuUnits;
        }
        
        public int AlbumId { get; }
        
        public int Iteration { get; }

        public string CoverUrl { get; }

        public bool IsShiny { get; }
        
        public double CoinsReward { get; }
        
        /// <summary>
        /// Null for albums without bonus restrictions, whose rewards are coins only.
        /// </summary>
        public SkuModel[] SkuUnits { get; }
    }
}
