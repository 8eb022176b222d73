/*
 * Adds subscribing to the machine and unsubscribing on top of the base trigger contract.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers
{
	internal interface ICardsReceivedExitMachineTrigger : ICardsReceivedTrigger
	{
		void SubscribeOnMachine();
		void Unsubscribe();
	}
}
