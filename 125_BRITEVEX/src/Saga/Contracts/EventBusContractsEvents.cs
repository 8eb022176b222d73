/*
 * Notification names for the saga's event bus messages. Every value is its constant's name without
 * the Notification suffix. Being const, each value is copied into its uses when they are compiled,
 * and being internal, they can be seen only within this assembly. Because messages match on the
 * plain string, changing a value changes which messages are matched, while renaming a constant
 * does not.
 */
namespace BRITEVEX.Saga.Contracts
{
	internal static class EventBusContractsEvents
	{
		public const string ActivateLobbyIconNotification = "ActivateLobbyIcon";
		public const string OpenSagaScreenNotification = "OpenSagaScreen";
		public const string SagaScreenClosedNotification = "SagaScreenClosed";
		public const string ChangeNavigationTypeNotification = "ChangeNavigationType";
		public const string GetNavigationTypeNotification = "GetNavigationType";
		public const string GetSagaIconDataNotification = "GetSagaIconData";
		public const string IslandExpiredNotification = "IslandExpired";
		public const string LaunchMachineNotification = "LaunchMachine";
		public const string StartSwitchingGameNotification = "StartSwitchingGame";
		public const string UpdateMachinesByGroupIdNotification = "UpdateMachinesByGroupId";
		public const string FaceliftArenaStoppedNotification = "FaceliftArenaStopped";
		public const string CloseMachineNotification = "CloseMachine";
		public const string GetMachineUrlNotification = "GetMachineUrl";
		public const string CheckAvailabilityNotification = "CheckAvailability";
		public const string ProceedNotification = "Proceed";
		public const string SocialLiftClosedNotification = "SocialLiftClosed";
		public const string SocialLiftStateRequestNotification = "SocialLiftStateRequest";
		public const string GetSagaDataForJackpotNotification = "GetSagaDataForJackpot";
		/// <summary>
		/// Like the other names here, this one shares no prefix marking it as a jackpot message;
		/// only the text itself is used to match.
		/// </summary>
		public const string CreateSagaJackpotPanelNotification = "CreateSagaJackpotPanel";
		public const string RemoveSagaJackpotPanelNotification = "RemoveSagaJackpotPanel";
		public const string StartSagaJackpotRestoringNotification = "StartSagaJackpotRestoring";
		public const string RefreshDataInPrizePoolRepositoryNotification = "RefreshDataInPrizePoolRepository";
	}
}
