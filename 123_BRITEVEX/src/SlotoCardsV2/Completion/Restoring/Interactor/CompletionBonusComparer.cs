/*
 * Orders completion bonuses for restoring. Null entries sort last. Bonuses are then sorted by
 * album id, ascending, and then by album run number, ascending. Within the same album run, a set
 * completion bonus comes before an album completion bonus, and two bonuses of the same kind
 * compare equal.
 */
using System.Collections.Generic;
using BRITEVEX.Bonuses.API.Models.SlotoCards;

namespace BRITEVEX.SlotoCardsV2.Completion.Restoring.Interactor
{
    public class CompletionBonusComparer : IComparer<SlotoCardsCompletionBonus>
    {
        public int Compare(SlotoCardsCompletionBonus x, SlotoCardsCompletionBonus y)
        {
            if (ReferenceEquals(x, null) && ReferenceEquals(y, null))
            {
                return 0;
            }
            // A null x sorts after any non-null y, and the next check does the reverse, so nulls
            // gather at the end of a sorted sequence.
            if (ReferenceEquals(x, null))
            {
                return 1;
            }
            if (ReferenceEquals(y, null))
            {
                return -1;
            }

            if (x.collectiblesAlbumId != y.collectiblesAlbumId)
            {
                if (x.collectiblesAlbumId < y.collectiblesAlbumId)
                {
                    return -1;
                }

                return 1;
            }

            // This check is reached only when the album ids match, so the run number breaks ties
            // within one album.
            if (x.collectiblesAlbumRunNumber != y.collectiblesAlbumRunNumber)
            {
                if (x.collectiblesAlbumRunNumber < y.collectiblesAlbumRunNumber)
                {
                    return -1;
                }

                return 1;
            }

            // Example: a set bonus and an album bonus that both have album id 3 and run 1 give -1
            // when the set bonus is x. A pair where x is neither kind falls through to the final
            // return of 1.
            if (x is SlotoCardsSetCompletionBonus && y is SlotoCardsSetCompletionBonus ||
                x is SlotoCardsAlbumCompletionBonus && y is SlotoCardsAlbumCompletionBonus)
            {
                return 0;
            }
            if (x is SlotoCardsSetCompletionBonus)
            {
                return -1;
            }
            return 1;
        }
    }
}
