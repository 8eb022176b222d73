/*
 * Names the state update and current challenge notifications, with the same text as in the regular
 * challenge contracts.
 */
namespace BRITEVEX.Dashes.SuperChallenges.Contracts
{
	static class EventBusContractsEvents
	{
		public const string StateUpdateStartedNotification = "StateUpdateStarted";
		public const string StateUpdateFinishedNotification = "StateUpdateFinished";
		public const string GetCurrentChallengeNotification = "GetCurrentChallenge";
	}
}
