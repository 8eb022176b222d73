/*
 * Turns an array of known set completion keys into a sequence of set completion bonuses for
 * restoring.
 */
using System.Collections.Generic;
using BRITEVEX.Bonuses.API.Models.SlotoCards;
using BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Api.Command
{
    public interface ISetCompletionLoadBonusesForRestoreCommand
    {
        IEnumerable<SlotoCardsSetCompletionBonus> Execute(AffectedSetCompletionKeyInfo[] knownSetCompletions);
    }
}
