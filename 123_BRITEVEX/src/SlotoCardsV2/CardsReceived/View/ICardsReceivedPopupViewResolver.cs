/*
 * Picks an ICardsReceivedPopupView for one event and its affected card states, such as those that
 * ICardsReceivedInteractor.GetAffectedCards returns.
 */
using System.Collections.Generic;

using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.View
{

	interface ICardsReceivedPopupViewResolver
	{
		ICardsReceivedPopupView GetPopupView(CardsReceivedEventArgs eventArgs, IEnumerable<CardState> cards);
	}
}
