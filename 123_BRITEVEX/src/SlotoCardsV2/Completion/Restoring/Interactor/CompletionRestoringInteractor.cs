/*
 * Gathers the completion bonuses that need restoring for already known set and album completions,
 * and orders them. The set and album restore commands each turn their known completions into
 * bonuses. Any non-empty results are combined, set bonuses first, and sorted with
 * CompletionBonusComparer. Whether rewards through bonuses are enabled is passed straight through
 * from the verification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Bonuses.API.Models.SlotoCards;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Command;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Context;
using BRITEVEX.SlotoCardsV2.Completion.Common.Verification;
using BRITEVEX.SlotoCardsV2.SetCompletion.Api.Command;
using BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context;

namespace BRITEVEX.SlotoCardsV2.Completion.Restoring.Interactor
{
    internal class CompletionRestoringInteractor : ICompletionRestoringInteractor
    {
        private readonly ISlotoCardsCompletionVerification _completionVerification;
        private readonly ISetCompletionLoadBonusesForRestoreCommand _setCompletionLoadBonusesForRestoreCommand;
        private readonly IAlbumCompletionLoadBonusesForRestoreCommand _albumCompletionLoadBonusesForRestoreCommand;

        public CompletionRestoringInteractor(ISlotoCardsCompletionVerification completionVerification,
                                             ISetCompletionLoadBonusesForRestoreCommand setCompletionLoadBonusesForRestoreCommand,
                                             IAlbumCompletionLoadBonusesForRestoreCommand albumCompletionLoadBonusesForRestoreCommand)
        {
            _completionVerification = completionVerification;
            _setCompletionLoadBonusesForRestoreCommand = setCompletionLoadBonusesForRestoreCommand;
            _albumCompletionLoadBonusesForRestoreCommand = albumCompletionLoadBonusesForRestoreCommand;
        }

        #region Implementation of ICompletionRestoringInteractor

        public bool IsRewardWithBonusesEnabled()
        {
            return _completionVerification.IsRewardWithBonusesEnabled();
        }

        public IEnumerable<SlotoCardsCompletionBonus> GetSortedBonusesForRestore(AffectedSetCompletionKeyInfo[] knownSetCompletions,
                                                                                 AlbumCompletedKeyInfo[] knownAlbumCompletions)
        {
            var result = new List<SlotoCardsCompletionBonus>();

            var setBonuses = _setCompletionLoadBonusesForRestoreCommand.Execute(knownSetCompletions);
            // A null or empty result from a command simply adds nothing.
            if (setBonuses != null
                && setBonuses.Any())
            {
                result.AddRange(setBonuses);
            }

            var albumBonuses = _albumCompletionLoadBonusesForRestoreCommand.Execute(knownAlbumCompletions);
            if (albumBonuses != null
                && albumBonuses.Any())
            {
                result.AddRange(albumBonuses);
            }

            // Sorts only when there are two or more bonuses. List.Sort is not stable, so bonuses
            // the comparer rates as equal may change order.
            if (result.Count() > 1)
            {
                result.Sort(new CompletionBonusComparer());
            }

            // When neither command yields bonuses, the result is an empty list, never null.
            return result;
        }

        #endregion
    }
}
