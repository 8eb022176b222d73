/*
 * Reports through HasReceivedCards whether received cards are waiting, and returns queued events
 * as an array through DequeueReceivedCards.
 */
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Root.Interactor
{
	interface ICardsReceivedRegularRootInteractor
	{
		bool HasReceivedCards { get; }

		CardsReceivedEventArgs[] DequeueReceivedCards();
	}
}
