namespace BRITEVEX.PlayerProfile.Contracts
{
	internal static class EventBusContractsEvents
	{
		/// <summary>
		/// Notification names published on the BRITEVEX.PlayerProfile topic; other modules match them by
		/// string.
		/// </summary>
		public const string NavigatedToPageNotification = "NavigatedToPage";
		public const string PlayerProfileClosedNotification = "PlayerProfileClosed";
		public const string NavigationToPageStartedNotification = "NavigationToPageStarted";
	}
}
