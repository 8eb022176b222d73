/*
 * Immutable key for one set completion, holding a set id, the id of its album and an iteration
 * number. All three are fixed at construction and read through getter-only properties.
 */
using JetBrains.Annotations;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context
{
    public class SetCompletionKeyInfo
    {
        [PublicAPI]
        public SetCompletionKeyInfo(int setId, int albumId, int iteration)
        {
            SetId = setId;
            AlbumId = albumId;
            Iteration = iteration;
        }

        [PublicAPI]
        public int SetId { get; }

        [PublicAPI]
        public int AlbumId { get; }

        [PublicAPI]
        public int Iteration { get; }
    }
}
