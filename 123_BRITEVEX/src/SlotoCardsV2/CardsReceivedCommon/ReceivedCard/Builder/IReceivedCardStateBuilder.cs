/*
 * Produces received card states either from existing states plus an int array of new cards, or by
 * marking every given state as new.
 */
using System.Collections.Generic;

using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.ReceivedCard.Builder
{
	interface IReceivedCardStateBuilder
	{
		IEnumerable<CardState> CreateReceivedCardStates(IEnumerable<CardState> cardStates, int[] newCards);
		IEnumerable<CardState> MakeAllCardsNew(IEnumerable<CardState> cardStates);
	}
}
