/*
 * A scheduled trigger that can also schedule itself for login and return a bool.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers
{
	internal interface ICardsReceivedLoginTrigger : ICardsReceivedScheduledTrigger, ICardsReceivedTrigger
	{
		bool ScheduleLoginTrigger();
	}
}
