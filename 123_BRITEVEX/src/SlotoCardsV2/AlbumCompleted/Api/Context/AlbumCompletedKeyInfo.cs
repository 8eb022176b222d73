/*
 * Pairs an album id with an iteration number to name one completion of that album.
 */
namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Context
{
    public class AlbumCompletedKeyInfo
    {
        public AlbumCompletedKeyInfo(int albumId, int iteration)
        {
            AlbumId = albumId;
            Iteration = iteration;
        }

        public int AlbumId { get; }

        public int Iteration { get; }
    }
}
