/*
 * Names the bus notifications sent as machine-icon updates and state updates start and finish.
 */
namespace BRITEVEX.Dashes.Common.Contracts
{
	/// <summary>
	/// With no access modifier the class is internal; these strings reappear in other contract
	/// classes, and a publisher and listener using different copies match only while the texts stay
	/// equal.
	/// </summary>
	static class EventBusContractsEvents
	{
		public const string MachineIconUpdateStartedNotification = "MachineIconUpdateStarted";
		public const string MachineIconUpdateFinishedNotification = "MachineIconUpdateFinished";
		public const string StateUpdateStartedNotification = "StateUpdateStarted";
		public const string StateUpdateFinishedNotification = "StateUpdateFinished";
	}
}
