/*
 * Finds the album-completion bonuses that no known completion accounts for, so that the restoring
 * flow can replay them. Execute reads every bonus from the completion bonus service. It keeps each
 * bonus whose album id and run number pair matches no entry in knownCompletions.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Bonuses.API.Models.SlotoCards;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Command;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Context;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Service;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Restoring.Command
{
	internal class AlbumCompletionLoadBonusesForRestoreCommand : IAlbumCompletionLoadBonusesForRestoreCommand
	{
		private readonly IAlbumCompletionBonusService _completionBonusService;

		public AlbumCompletionLoadBonusesForRestoreCommand(IAlbumCompletionBonusService completionBonusService)
		{
			_completionBonusService = completionBonusService;
		}

		public IEnumerable<SlotoCardsAlbumCompletionBonus> Execute(AlbumCompletedKeyInfo[] knownCompletions)
		{
			var completionBonuses = _completionBonusService.GetAlbumCompletionBonuses();
			// A null or empty bonus list returns null rather than an empty list, so callers must
			// handle null.
			if(completionBonuses == null || !completionBonuses.Any())
			{
				return null;
			}

			var missedBonuses = new List<SlotoCardsAlbumCompletionBonus>();

			foreach (var bonus in completionBonuses)
			{
				// knownCompletions must not be null, because Enumerable.Any throws on a null
				// source. Each bonus scans the whole array.
				if (!knownCompletions.Any(x => CompareBonusWithCompletion(bonus, x)))
				{
					missedBonuses.Add(bonus);
				}
			}

			return missedBonuses;
		}

		private bool CompareBonusWithCompletion(SlotoCardsAlbumCompletionBonus bonus, AlbumCompletedKeyInfo completion)
		{
			// Both keys must match. A bonus for album 5, run 2 is still reported as missed when
			// the only completion known is album 5, iteration 1.
			return completion.AlbumId == bonus.collectiblesAlbumId
			       && completion.Iteration == bonus.collectiblesAlbumRunNumber;
		}
	}
}
