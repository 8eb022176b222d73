/*
 * Event bus names: one topic for tutorial messages, plus event names for availability checks and
 * proceeding.
 */
namespace BRITEVEX.Tutorial.Contracts
{
	internal static class EventBusContractsTopics
	{
		public const string SMTutorialTopic = "BRITEVEX.Tutorial";
	}

	internal static class EventBusContractsEvents
	{
		public const string CheckAvailabilityNotification = "CheckAvailability";
		public const string ProceedNotification = "Proceed";
	}
}
