/*
 * Adds scheduling for a duration, given as a double, and a reset on top of the base trigger
 * contract.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers
{
	internal interface ICardsReceivedScheduledTrigger : ICardsReceivedTrigger
	{
		void Schedule(double duration);
		void Reset();
	}
}
