/*
 * Takes the known album completion keys and yields SlotoCardsAlbumCompletionBonus items for
 * restoring, as an IEnumerable that callers enumerating twice should materialise first.
 */
using System.Collections.Generic;
using BRITEVEX.Bonuses.API.Models.SlotoCards;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Context;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Command
{
	public interface IAlbumCompletionLoadBonusesForRestoreCommand
	{
		IEnumerable<SlotoCardsAlbumCompletionBonus> Execute(AlbumCompletedKeyInfo[] knownCompletions);
	}
}
