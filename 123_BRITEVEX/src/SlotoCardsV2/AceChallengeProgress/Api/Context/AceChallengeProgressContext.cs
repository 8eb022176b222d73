/*
 * Immutable input for both ace challenge progress commands, carrying the album id, iteration and
 * view context id set at construction.
 */
namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Api.Context
{
    public class AceChallengeProgressContext
    {
        public AceChallengeProgressContext(int albumId, int iteration, string viewContextId)
        {
            AlbumId = albumId;
            Iteration = iteration;
            ViewContextId = viewContextId;
        }

        public int AlbumId { get; }
        
        public int Iteration { get; }

        public string ViewContextId { get; }
    }
}
