/*
 * Names the bus notifications the machine icon contracts carry: opening the arena, update start
 * and finish, and two extended-spins steps.
 */
namespace BRITEVEX.Dashes.MachineIcon.Contracts
{
	static class EventBusContractsEvents
	{
		public const string OpenDashesArenaNotification = "OpenDashesArena";
		public const string MachineIconUpdateStartedNotification = "MachineIconUpdateStarted";
		public const string MachineIconUpdateFinishedNotification = "MachineIconUpdateFinished";
		/// <summary>
		/// These two extended-spins names are declared with the same text in the regular challenge
		/// contracts.
		/// </summary>
		public const string PrepareExtendedSpinsPaymentPageDataNotification = "PrepareExtendedSpinsPaymentPageData";
		public const string HandleExtendedSpinsNotification = "HandleExtendedSpins";
	}
}
