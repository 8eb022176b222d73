/*
 * Serves completion restoring with two members: a flag for whether bonus rewards are enabled, and
 * a query that turns known set and album completion keys into a sequence of completion bonuses
 * ordered for restore.
 */
using System.Collections.Generic;
using BRITEVEX.Bonuses.API.Models.SlotoCards;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Context;
using BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context;

namespace BRITEVEX.SlotoCardsV2.Completion.Restoring.Interactor
{
    public interface ICompletionRestoringInteractor
    {
        bool IsRewardWithBonusesEnabled();

        IEnumerable<SlotoCardsCompletionBonus> GetSortedBonusesForRestore(AffectedSetCompletionKeyInfo[] knownSetCompletions, AlbumCompletedKeyInfo[] knownAlbumCompletions);
    }
}
