/*
 * History entry for one card: its card state, when it was received, and the source type. Id is
 * read from the card state.
 */
using System;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.History.Common.Model
{
	internal sealed class CardsHistoryCardState
	{
		public CardsHistoryCardState(CardState cardState, DateTime receiveDate, string sourceType)
		{
			CardState = cardState;
			ReceivedDate = receiveDate;
			SourceType = sourceType;
		}

		public int Id => CardState.Id;
		public CardState CardState { get; }
		public DateTime ReceivedDate { get; }
		public string SourceType { get; }
	}
}
