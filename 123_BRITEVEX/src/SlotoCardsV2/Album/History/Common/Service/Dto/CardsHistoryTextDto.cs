/*
 * Trigger-to-text pairs for history. The list starts as an empty array, never null, before any
 * assignment.
 */
using System;using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.Album.History.Common.Service.Dto
{
	internal sealed class CardsHistoryTextDto
	{
		public CardsHistorySimpleTextDto[] historyTriggerTexts = Array.Empty<CardsHistorySimpleTextDto>();
	}

	internal sealed class CardsHistorySimpleTextDto
	{
		public string trigger;
		public string text;
	}
}
