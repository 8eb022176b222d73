namespace BRITEVEX.Snakes.Contracts
{
	/// <summary>
	/// Name of contract events contained in <see cref="EventBusContractsTopics"/>.
	/// </summary>
	static class EventBusContractsEvents 
	{
		/// <summary>
		/// These strings are contract names shared with other systems. Renaming one breaks the
		/// subscribers on the other side.
		/// </summary>
		public const string UpdateSnakesLobbyIconNotification = "UpdateSnakesLobbyIcon";
		
		public const string FaceliftArenaStoppedNotification = "FaceliftArenaStopped";

		public const string RefreshFeatureByInAppNotification = "RefreshFeatureByInApp";
	}
}
