/*
 * Keeps the trigger text dictionary in memory; SetTriggerTexts replaces the whole reference, and
 * TriggerTexts is null until it is first called.
 */
namespace BRITEVEX.SlotoCardsV2.Album.History.Storage
{
	using System.Collections.Generic;

	internal class CardsHistoryTextsStorage : ICardsHistoryTextsStorageMutable, ICardsHistoryTextsStorage
	{
		public IReadOnlyDictionary<string, string> TriggerTexts { get; private set; }

		public void SetTriggerTexts(IReadOnlyDictionary<string, string> triggerTexts)
		{
			this.TriggerTexts = triggerTexts;
		}
	}
}
