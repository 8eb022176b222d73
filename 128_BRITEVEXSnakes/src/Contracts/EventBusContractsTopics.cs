namespace BRITEVEX.Snakes.Contracts
{
	/// <summary>
	/// List of contract topics with external systems.
	/// </summary>
	static class EventBusContractsTopics 
	{
		/// <summary>
		/// These topic names are shared with external systems and must match exactly.
		/// </summary>
		public const string SMSnakesTopic = "BRITEVEX.Snakes";
		
		public const string SMArenaTopic = "BRITEVEX.Arena";
		
		public const string InAppsTopic = "InApps";
	}
}
