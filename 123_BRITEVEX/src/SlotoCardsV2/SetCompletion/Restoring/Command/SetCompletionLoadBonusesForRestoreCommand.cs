/*
 * Decides which set-completion bonuses still need a popup after a restore. It fetches all current
 * bonuses from the bonus service and keeps only those that no known completion accounts for.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Bonuses.API.Models.SlotoCards;
using BRITEVEX.SlotoCardsV2.SetCompletion.Api.Command;
using BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Service;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Restoring.Command
{
    internal class SetCompletionLoadBonusesForRestoreCommand : ISetCompletionLoadBonusesForRestoreCommand
    {
        private readonly ISetCompletionBonusService _completionBonusService;

        public SetCompletionLoadBonusesForRestoreCommand(
            ISetCompletionBonusService completionBonusService)
        {
            _completionBonusService = completionBonusService;
        }

        public IEnumerable<SlotoCardsSetCompletionBonus> Execute(AffectedSetCompletionKeyInfo[] knownSetCompletions)
        {
            var completionBonuses = _completionBonusService.GetSetCompletionBonuses();

            // A null or empty bonus list returns null rather than an empty list, so callers must
            // check for null.
            if (completionBonuses == null || !completionBonuses.Any())
            {
                return null;
            }

            var notShownCompletionBonuses = new List<SlotoCardsSetCompletionBonus>();

            foreach (var bonus in completionBonuses)
            {
                // When knownSetCompletions is empty, every bonus is kept.
                if (!knownSetCompletions.Any(x => CompareBonusWithCompletion(bonus, x)))
                {
                    notShownCompletionBonuses.Add(bonus);
                }
            }

            return notShownCompletionBonuses;
        }

        private bool CompareBonusWithCompletion(SlotoCardsSetCompletionBonus bonus, AffectedSetCompletionKeyInfo completion)
        {
            // A completion matches when its CompletedSets holds the bonus set id and one of its
            // AffectedAlbums has the same album id and an iteration equal to the run number. For
            // example, a bonus for set 7, album 3, run 2 matches a completion that lists set 7 and
            // album 3 with iteration 2, but not one with iteration 1.
            return completion.CompletedSets.Any(x => x == bonus.collectiblesSetId)
                   && completion.AffectedAlbums.Any(x => x.AlbumId == bonus.collectiblesAlbumId &&
                                                     x.Iteration == bonus.collectiblesAlbumRunNumber);
        }
    }
}
