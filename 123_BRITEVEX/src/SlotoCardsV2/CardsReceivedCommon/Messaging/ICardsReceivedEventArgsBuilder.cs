/*
 * Builds event args from one received message, and combines many event args into composite ones
 * for a given card limit.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging
{
	public interface ICardsReceivedEventArgsBuilder
	{
		CardsReceivedEventArgs Build(CardsReceivedMessage message);

		IEnumerable<CompositeCardsReceivedEventArgs> BuildComposite(IEnumerable<CardsReceivedEventArgs> eventArgsCollection, int cardLimit);
	}
}
