/*
 * Two checks: whether a batch of messages needs the cards received assets, and whether one event
 * shows completions only.
 */
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Flow.Interactor
{
	interface ICardsReceivedRegularFlowInteractor
	{
		bool ShouldLoadCardsReceivedAssets(CardsReceivedEventArgs[] messages);
		bool ShouldShowCompletionsOnly(CardsReceivedEventArgs eventArgs);
	}
}
