/*
 * Names the bus notifications for regular challenge data requests and updates, state updates,
 * arena opening, extended spins and the current challenge.
 */
namespace BRITEVEX.Dashes.RegularChallenges.Contracts
{
	static class EventBusContractsEvents
	{
		public const string GetDataNotification = "GetData";
		public const string DataUpdatedNotification = "DataUpdated";
		/// <summary>
		/// Same text as the state update names in the common and super challenge contracts.
		/// </summary>
		public const string StateUpdateStartedNotification = "StateUpdateStarted";
		public const string StateUpdateFinishedNotification = "StateUpdateFinished";
		public const string OpenDashesArenaNotification = "OpenDashesArena";
		public const string PrepareExtendedSpinsPaymentPageDataNotification = "PrepareExtendedSpinsPaymentPageData";
		public const string HandleExtendedSpinsNotification = "HandleExtendedSpins";
		/// <summary>
		/// GetCurrentChallenge is declared with the same text in the super challenge contracts.
		/// </summary>
		public const string GetCurrentChallengeNotification = "GetCurrentChallenge";
	}
}
